/*
 * Builds a four-item context menu for a MetaScriptingTextBox, with translated captions, shortcut
 * hints and a separator before Select All. Each action is wrapped so that an exception is logged
 * instead of leaving the click handler.
 */
using System;
using Common;
using Common.ServerLogger;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using ChartControl4.FormulaBuilder;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.IndicatorBuilder
{
    /// <summary>
    /// The formula editor's context menu: cut, copy, paste and select all on the given text box.
    /// </summary>
    public class ZenraNixContextMenu_Custom : InternalFlatContextMenu
    {
        private readonly MetaScriptingTextBox _textBox;

        public ZenraNixContextMenu_Custom(MetaScriptingTextBox textBox)
        {
            _textBox = textBox;

            // Cut is made of Copy and then ClearSelected, in that order, so the selected text
            // reaches the clipboard before it is removed.
            AddMenuItem(TcTextTranslation.ArabizingFormText("Cut", 29), null, null, (s, e) => Run(() => { _textBox.Copy(); _textBox.ClearSelected(); })).ShortCutText = "Ctrl+X";
            AddMenuItem(TcTextTranslation.ArabizingFormText("Copy", 30), null, null, (s, e) => Run(_textBox.Copy)).ShortCutText = "Ctrl+C";
            AddMenuItem(TcTextTranslation.ArabizingFormText("Paste", 31), null, null, (s, e) => Run(_textBox.Paste)).ShortCutText = "Ctrl+V";
            AddSeparator();
            AddMenuItem(TcTextTranslation.ArabizingFormText("Select All", 32), null, null, (s, e) => Run(_textBox.SelectAll)).ShortCutText = "Ctrl+A";

            RightToLeft = GlobalFlags.IsArabic
                ? System.Windows.Forms.RightToLeft.Yes
                : System.Windows.Forms.RightToLeft.No;
        }

        /// <summary>
        /// Catches and logs any exception from a menu action, so a failed clipboard call doesn't
        /// stop the editor or the menu.
        /// </summary>
        private static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exce)
            {
                ServerLogger.Instance.LogError(exce);
            }
        }
    }
}
