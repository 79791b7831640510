/*
 * Services a formula editor needs: keyword, field and function lists, validity checks, default
 * math fields, and translating formulas, optionally into Arabic, and back.
 */
namespace TickerChartLive.Views.Controls.WrappedControls
{
   public interface IEditorCompilar
   {
      string[] PreDefinedKeywords();
      bool IsValidFunction(string function);
      bool IsValidField(string field);
      string RestoreTranslatedFormula(string original);
      string TranslateFormula(string original, bool inArabic);
      string[] ListFields();
      string[] ListFunctions();
      string DefaultSelectedMathField1();
      string DefaultSelectedMathField2();
   }
}
