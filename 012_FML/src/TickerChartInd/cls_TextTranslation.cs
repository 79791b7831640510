/*
 * Holds a fixed English/Arabic text table and looks captions up by language, form name and an ID
 * or key. The static constructor fills the dictionary once, before either lookup first reads it.
 * Both lookups build the key as language + "_" + form + "_" + id, using the current
 * GlobalFlags.ApplicationLanguageString. The numeric lookup logs and returns an empty string when
 * the key is missing. The key-based overload instead falls back to the caller's default without
 * logging.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.ServerLogger;

namespace TickerChartInd
{
    /// <summary>
    /// All members are static, so every caller shares one dictionary.
    /// </summary>
    class cls_TextTranslation
    {
        /// <summary>
        /// Keys follow LANGUAGE_Form_ID, e.g. "ARABIC_FinancialIndicator_6". The default comparer
        /// is case-sensitive, so the language prefix must be exactly "ENGLISH" or "ARABIC", and any
        /// other language string finds nothing.
        /// </summary>
        internal static Dictionary<string, string> htFormsText;
        #region "ArabizingFormText"

        //ArabizingFormText: Sets Title Or Text For Forms According To The Selected Language Code
        internal static string ArabizingFormText(string frm, int textID)
        {
            
            // Uses the indexer rather than TryGetValue, so a missing key throws
            // KeyNotFoundException and lands in the catch.
            try
            {
                // Example: language "ENGLISH", frm "FinancialIndicator" and textID 4 give
                // "ENGLISH_FinancialIndicator_4", which returns "Price to Earnings". IDs 2 and 39
                // have no entries and end in the empty result.
                return htFormsText[GlobalFlags.ApplicationLanguageString+"_"+frm + "_"+ConversionUtils.ToString(textID)];
            }
            catch (Exception ex)
            {
                // Every miss is logged as an error, so a form asking for an absent ID writes a log
                // entry on each call.
                ServerLogger.Instance.LogError(ex);
            }
            // Reached only after an exception, so callers get an empty caption instead of an
            // error.
            return "";

            
        }

        // The same lookup by a text key ("r_annual"), giving the English text passed in where the
        // table has no entry.
        internal static string ArabizingFormText(string frm, string textKey, string defaultText)
        {
            string text;
            // TryGetValue avoids the exception path, so misses here are silent. Every key in the
            // table ends in a number, so a word key like the one above gets defaultText unless an
            // entry for it is added.
            return htFormsText.TryGetValue(GlobalFlags.ApplicationLanguageString + "_" + frm + "_" + textKey, out text) ? text : defaultText;
        }
        /// <summary>
        /// Runs once before the first use of any static member, so the table is filled before
        /// either lookup reads it.
        /// </summary>
        static cls_TextTranslation()
        {
            // Dictionary.Add throws ArgumentException on a repeated key. That jumps to the catch
            // and leaves only the entries added so far, so each new key must be unique.
            try
            {
                // Created first inside the try, so even if a later Add fails the field is non-null
                // and lookups miss instead of hitting a null reference.
                htFormsText = new Dictionary<string, string>();
                // Each ID has one ENGLISH and one ARABIC entry with the same suffix. Adding an ID
                // for only one language makes lookups in the other language miss.
                htFormsText.Add("ENGLISH_FinancialIndicator_0", "Market Cap");
                htFormsText.Add("ARABIC_FinancialIndicator_0", "القيمة السوقية");
                htFormsText.Add("ENGLISH_FinancialIndicator_1", "Shares Outstanding");
                htFormsText.Add("ARABIC_FinancialIndicator_1", "الأسهم القائمة");
                htFormsText.Add("ENGLISH_FinancialIndicator_3", "Book Value");
                htFormsText.Add("ARABIC_FinancialIndicator_3", "القيمة الدفترية");
                htFormsText.Add("ENGLISH_FinancialIndicator_4", "Price to Earnings");
                htFormsText.Add("ARABIC_FinancialIndicator_4", "مكرر الأرباح");
                htFormsText.Add("ENGLISH_FinancialIndicator_5", "Price to Book Value");
                htFormsText.Add("ARABIC_FinancialIndicator_5", "مكرر القيمة الدفترية");
                htFormsText.Add("ENGLISH_FinancialIndicator_6", "Dividend Yield");
                htFormsText.Add("ARABIC_FinancialIndicator_6", "العائد الربحي");
                htFormsText.Add("ENGLISH_FinancialIndicator_7", "Return on Assets");
                htFormsText.Add("ARABIC_FinancialIndicator_7", "العائد على الأصول");
                htFormsText.Add("ENGLISH_FinancialIndicator_8", "Return on Equity");
                htFormsText.Add("ARABIC_FinancialIndicator_8", "العائد على حقوق الملكية");
                htFormsText.Add("ENGLISH_FinancialIndicator_9", "Enterprise Value");
                htFormsText.Add("ARABIC_FinancialIndicator_9", "قيمة المؤسسة");
                htFormsText.Add("ENGLISH_FinancialIndicator_10", "Enterprise Value to Sales");
                htFormsText.Add("ARABIC_FinancialIndicator_10", "قيمة المؤسسة على المبيعات");
                htFormsText.Add("ENGLISH_FinancialIndicator_11", "Cash Flow per Share");
                htFormsText.Add("ARABIC_FinancialIndicator_11", "التدفق النقدي لكل سهم");
                htFormsText.Add("ENGLISH_FinancialIndicator_12", "Quick Ratio");
                htFormsText.Add("ARABIC_FinancialIndicator_12", "نسبة السيولة السريعة");
                htFormsText.Add("ENGLISH_FinancialIndicator_13", "Tangible Book Value per Share");
                htFormsText.Add("ARABIC_FinancialIndicator_13", "القيمة الدفترية الملموسة للسهم");
                htFormsText.Add("ENGLISH_FinancialIndicator_14", "Sales Per Share");
                htFormsText.Add("ARABIC_FinancialIndicator_14", "المبيعات لكل سهم");
                htFormsText.Add("ENGLISH_FinancialIndicator_15", "Dividends per Share");
                htFormsText.Add("ARABIC_FinancialIndicator_15", "توزيع الأرباح لكل سهم");
                htFormsText.Add("ENGLISH_FinancialIndicator_16", "Gross Margin");
                htFormsText.Add("ARABIC_FinancialIndicator_16", "هامش الربح الإجمالي");
                htFormsText.Add("ENGLISH_FinancialIndicator_17", "Operating Margin");
                htFormsText.Add("ARABIC_FinancialIndicator_17", "هامش التشغيل");
                htFormsText.Add("ENGLISH_FinancialIndicator_18", "Pretax Margin");
                htFormsText.Add("ARABIC_FinancialIndicator_18", "الهامش قبل اقتطاع الضرائب");
                htFormsText.Add("ENGLISH_FinancialIndicator_19", "Net Margin");
                htFormsText.Add("ARABIC_FinancialIndicator_19", "هامش الربح الصافي");
                htFormsText.Add("ENGLISH_FinancialIndicator_20", "Free Cash Flow per Share");
                htFormsText.Add("ARABIC_FinancialIndicator_20", "التدفق النقدي الحر لكل سهم");
                htFormsText.Add("ENGLISH_FinancialIndicator_21", "EPS");
                htFormsText.Add("ARABIC_FinancialIndicator_21", "ربح السهم");
                htFormsText.Add("ENGLISH_FinancialIndicator_22", "Sales and Revenue");
                htFormsText.Add("ARABIC_FinancialIndicator_22", "المبيعات و الايرادات");
                htFormsText.Add("ENGLISH_FinancialIndicator_23", "Net Income");
                htFormsText.Add("ARABIC_FinancialIndicator_23", "صافي الدخل");
                htFormsText.Add("ENGLISH_FinancialIndicator_24", "Total Assets");
                htFormsText.Add("ARABIC_FinancialIndicator_24", "إجمالي الأصول");
                htFormsText.Add("ENGLISH_FinancialIndicator_25", "Total Debt to Total Assets");
                htFormsText.Add("ARABIC_FinancialIndicator_25", "إجمالي الدين على إجمالي الأصول");
                htFormsText.Add("ENGLISH_FinancialIndicator_26", "Net Debt to Equity");
                htFormsText.Add("ARABIC_FinancialIndicator_26", "صافي الدين على حقوق الملكية");
                htFormsText.Add("ENGLISH_FinancialIndicator_27", "LT Debt to Total Capital");
                htFormsText.Add("ARABIC_FinancialIndicator_27", "الديون طويلة الأجل على إجمالي رأس المال");
                htFormsText.Add("ENGLISH_FinancialIndicator_28", "Total Debt to Total Capital");
                htFormsText.Add("ARABIC_FinancialIndicator_28", "إجمالي الدين على إجمالي رأس المال");
                htFormsText.Add("ENGLISH_FinancialIndicator_29", "Current Ratio");
                htFormsText.Add("ARABIC_FinancialIndicator_29", "نسبة التداول");
                htFormsText.Add("ENGLISH_FinancialIndicator_30", "Inventories");
                htFormsText.Add("ARABIC_FinancialIndicator_30", "دوران المخزون");
                htFormsText.Add("ENGLISH_FinancialIndicator_31", "Enterprise Value to EBIT");
                htFormsText.Add("ARABIC_FinancialIndicator_31", "قيمة المؤسسة على الربح قبل الضرائب والفوائد");
                htFormsText.Add("ENGLISH_FinancialIndicator_32", "Total Liabilities");
                htFormsText.Add("ARABIC_FinancialIndicator_32", "إجمالي المطلوبات");
                htFormsText.Add("ENGLISH_FinancialIndicator_33", "Net Shareholders Equity");
                htFormsText.Add("ARABIC_FinancialIndicator_33", "صافي حقوق المساهمين");
                htFormsText.Add("ENGLISH_FinancialIndicator_34", "Free Float Shares");
                htFormsText.Add("ARABIC_FinancialIndicator_34", "الأسهم الحرة");
                htFormsText.Add("ENGLISH_FinancialIndicator_35", "Net Operating Cash flow");
                htFormsText.Add("ARABIC_FinancialIndicator_35", "صافي التدفق النقدي التشغيلي");
                htFormsText.Add("ENGLISH_FinancialIndicator_36", "Net Investing Cash Flow");
                htFormsText.Add("ARABIC_FinancialIndicator_36", "صافي التدفق النقدي للاستثمار");
                htFormsText.Add("ENGLISH_FinancialIndicator_37", "Net Financing Cash Flow");
                htFormsText.Add("ARABIC_FinancialIndicator_37", "صافي التدفق النقدي للتمويل");
                htFormsText.Add("ENGLISH_FinancialIndicator_38", "Net Change in Cash");
                htFormsText.Add("ARABIC_FinancialIndicator_38", "صافي التغير في النقد");
                htFormsText.Add("ENGLISH_FinancialIndicator_40", "Price to Cash Flow");
                htFormsText.Add("ARABIC_FinancialIndicator_40", "السعر على التدفق النقدي");
                htFormsText.Add("ENGLISH_FinancialIndicator_41", "Price to Free Cash Flow");
                htFormsText.Add("ARABIC_FinancialIndicator_41", "السعر الى التدفق النقدي الحر");
                htFormsText.Add("ENGLISH_FinancialIndicator_42", "Price to Sales");
                htFormsText.Add("ARABIC_FinancialIndicator_42", "مكرر المبيعات");
                // IDs 43 to 45 label reporting periods rather than indicators, yet they share the
                // FinancialIndicator form key.
                htFormsText.Add("ENGLISH_FinancialIndicator_43", "Years");
                htFormsText.Add("ARABIC_FinancialIndicator_43", "سنوي");
                htFormsText.Add("ENGLISH_FinancialIndicator_44", "Quarters");
                htFormsText.Add("ARABIC_FinancialIndicator_44", "ربعي");
                htFormsText.Add("ENGLISH_FinancialIndicator_45", "Last Tweleve Months");
                htFormsText.Add("ARABIC_FinancialIndicator_45", "آخر 12 شهر");
                // ID 46 repeats the text of ID 24, but the keys differ, so Add accepts both.
                htFormsText.Add("ENGLISH_FinancialIndicator_46", "Total Assets");
                htFormsText.Add("ARABIC_FinancialIndicator_46", "إجمالي الأصول");
                htFormsText.Add("ENGLISH_FinancialIndicator_47", "Payout Ratio");
                htFormsText.Add("ARABIC_FinancialIndicator_47", "نسبة توزيع الارباح");
                htFormsText.Add("ENGLISH_FinancialIndicator_48", "Return on Total Capital");
                htFormsText.Add("ARABIC_FinancialIndicator_48", "العائد على إجمالي رأس المال");

            }
            catch (Exception ex)
            {
                // A failure here is logged and swallowed, so the class still loads and lookups
                // simply miss for entries that were never added.
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion
    }
}
