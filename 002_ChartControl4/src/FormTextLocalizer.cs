/*
 * Looks up a form's display text in a shared dictionary keyed by language, form name and text ID,
 * logging and returning an empty string if the lookup fails.
 */
using System;
using System.Collections.Generic;

namespace ChartControl4 {
  internal partial class FormTextLocalizer {
    /// <summary>
    /// Must be filled before lookups; if it is still null, the lookup throws, the error is logged
    /// and an empty string is returned.
    /// </summary>
    internal static Dictionary<string, string> FormTexts;

    internal static string ArabizingFormText(string frm, int textID)
    {
      try
      {
        // A missing key throws KeyNotFoundException, which the catch below turns into a logged
        // error.
        return FormTexts[Common.GlobalFlags.ApplicationLanguageString + "_" + frm + "_" + Common.ConversionUtils.ToString(textID)];
      }
      catch (Exception ex)
      {
        Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
      }
      return "";
    }
  }
}
