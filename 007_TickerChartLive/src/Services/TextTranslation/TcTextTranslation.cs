using System;
using System.Collections.Generic;
using System.Web;
using Common;
using Newtonsoft.Json;
using Microsoft.VisualBasic;

namespace TickerChartLive.Services.TextTranslation
{
    public partial class TcTextTranslation
    {
        /// <summary>
        /// Keyed by language, form name and text number joined by one separator; null if the static
        /// initializer failed, making every lookup fail and return "".
        /// </summary>
        internal static System.Collections.Generic.Dictionary<string, string> formsText;

        static TcTextTranslation()
        {
            bw.ajz.adtl();
            try
            {
                InitFormsText();
            }
            catch (Exception ex)
            {
                // Swallowing keeps the type usable; otherwise every later access would throw
                // TypeInitializationException.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        public static string ArabizingFormText(string frm, int textID)
        {
            try
            {
                return formsText[GlobalFlags.ApplicationLanguageString + bv.ajj.tE1kD1vbB(4378) + frm + bv.ajj.tE1kD1vbB(4378) + ConversionUtils.ToString(textID)];
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            // Missing key or unloaded table yields an empty string, never null.
            return "";
        }

        /// <summary>
        /// A text passed without its number: the forms' table is keyed by number, so the text is
        /// shown as it stands.
        /// </summary>
        public static string ArabizingFormText(string text)
        {
            return text;
        }

        /// <summary>
        /// A text given with the resource set it came from: the set holds the English texts
        /// only, so the text is shown as it stands.
        /// </summary>
        public static string ArabizingFormText(string text, System.Resources.ResourceManager resourceManager)
        {
            return text;
        }

        /// <summary>
        /// A text passed by its number alone.
        /// </summary>
        public static string ArabizingFormText(int textID)
        {
            return TextTranslationService.ArabizeString(textID);
        }

        /// <summary>
        /// A hidden text given by its number, with its text number: the hidden number decodes to
        /// nothing here, so it stands as text.
        /// </summary>
        public static string ArabizingFormText(int hiddenText, int textID)
        {
            return ArabizingFormText(hiddenText.ToString(System.Globalization.CultureInfo.InvariantCulture), textID);
        }

        /// <summary>The language part of the community portal's links: "ar" in Arabic, otherwise "en".</summary>
        public static string GetTranslatableCultureNameForUrl()
        {
            return GlobalFlags.IsArabic ? "ar" : "en";
        }
    }
}

/// <summary>
/// The forms' texts written as <c>"text".ArabizingFormText()</c>, or with their number as
/// <c>"text".ArabizingFormText(number)</c>.
/// </summary>
public static class TextTranslationExtensions
{
    public static string ArabizingFormText(this string text)
    {
        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(text);
    }

    public static string ArabizingFormText(this string text, int customID)
    {
        return Common.ArabicSupport.ArabizingFormText(text, customID);
    }

    /// <summary>A text named by its key rather than its number: shown as it stands, as one without a number.</summary>
    public static string ArabizingFormText(this string text, UITranslationType translationType)
    {
        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(text);
    }
}

/// <summary>How a text is looked up: NameText by its key.</summary>
public enum UITranslationType
{
    NameText
}
