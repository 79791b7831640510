/*
 * Extends the editor contract with an add-field form that hands back the chosen text through a
 * callback.
 */
using System;

namespace TickerChartLive.Views.Dailogs.TechnicalStrategy
{
   public interface IEditorOperations : TickerChartLive.Views.Controls.WrappedControls.IEditorCompilar
   {
      void OpenFormAddField(string selectedField, Action<string> textReceived, bool needToIgnoreSourceParam);
   }
}
