/*
 * Edits a custom-column formula and lets the user change a clicked keyword through a dialog. The
 * base editor is built on the CustomColumn_CodeEditorService singleton. ClickableClick sends a
 * click on a keyword tagged "rTICKER_CUSTOM_COLUMN" that names a catalogue function to the Math
 * function dialog, and sends any other click to the field form of the same service. Text coming
 * back from either path replaces the keyword at its selection start through ReplaceClickable.
 * Exceptions from the dialogs are logged and not rethrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ChartControl4.FormulaBuilder;
using Common;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dailogs.TechnicalStrategy;
using ServerLogger = Common.ServerLogger;

namespace TickerChartLive.Views.Controls.WrappedControls

{
    public class CustomEquationAndOperationsCustomColumnControl : CustomEquationAndOperationsControl
                                                                  
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The custom-column service passed to the base constructor is also the service that the
        /// dialogs below receive.
        /// </summary>
        public CustomEquationAndOperationsCustomColumnControl()
            : base(CustomColumn_CodeEditorService.Instance)
        {
        }

        #region Open Forms

        /// <summary>
        /// The body is empty, so a request for a custom indicator field opens nothing and
        /// textReceived is never called.
        /// </summary>
        protected override void OpenFormAddCustomIndicatorField(
            object selectedField,
            Action<string> textReceived)
        {
        }

        protected override void OpenFormAddField(
            object selectedField,
            Action<string> textReceived)
        {
            try
            {
                // The field goes to the service as a string together with textReceived, so the
                // service decides whether any text comes back.
                CustomColumn_CodeEditorService.Instance.OpenFormAddField(
                    ConversionUtils.ToString(selectedField),
                    textReceived,
                        false);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the editor stays usable and the
                // clicked keyword stays as it was.
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        protected override void OpenFormAddFunction(
            FunctionInfo selectedFunction,
            Action<AddTechnicalFunctionDialog> frmFunctions)
        {
        }

        protected override void OpenFormAddBackTestingField(
            object selectedField,
            Action<string> textReceived)
        {
        }

        protected override void OpenFormAddFinancialIndicator(
            Services.FinancialStatements.FinancialIndicatorInfo selectedField,
            Action<string> textReceived)
        {
        }


        protected override void OpenFormAddFreeColumn(
            object selectedField,
            Action<string> textReceived)
        {
        }


        protected override void OpenFormAddMathFunction(
            FunctionInfo selectedFunction,
            Action<AddTechnicalFunctionDialog> frmFunctions)
        {
            try
            {
                // Only functions in the "Math" category are offered, even for a function found
                // under another category.
                FunctionCategory[] availableFunctions =
                    AvailableTechnicalFunctions.Instance.GetByCategory(
                        "Math");

                var frm =
                    new AddTechnicalFunctionDialog(
                        CustomColumn_CodeEditorService.Instance,
                        availableFunctions,
                        selectedFunction)
                    {
                        TitleText = "Open Source Code"
                        .ArabizingFormText(10)
                    };

                frm.StartPosition = FormStartPosition.CenterScreen;
                // frmFunctions runs only on OK, so cancelling leaves the formula unchanged.
                if (DialogResult.OK == frm.ShowDialog())
                {
                    frmFunctions(frm);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion


        #region Clickable

        protected override void ClickableClick(
            ChartControl4.FormulaBuilder.ClickableEventArgs e,
            DelegateReplaceClickable ReplaceClickable)
        {
            // The tag is compared without regard to case, and a null tag skips straight to the
            // field path below.
            if (e.Tag != null && "rTICKER_CUSTOM_COLUMN".Equals(
                    ConversionUtils.ToString(e.Tag), 
                    StringComparison.OrdinalIgnoreCase))
            {
                // A keyword that names no function in the catalogue opens nothing.
                FunctionInfo functionInfo =
                  AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(e.Keyword);
                if (functionInfo == null)
                    return;

                // The catalogue entry is cloned before UpdateFunctionParamters receives it with
                // the clicked keyword, and the dialog opens on that updated result.
                functionInfo = functionInfo.Clone();
                functionInfo =
                    AvailableTechnicalFunctions.Instance.UpdateFunctionParamters(functionInfo, e.Keyword);

                // On OK, the dialog's SelectedFunction replaces the keyword that starts at
                // e.SelectionStart.
                OpenFormAddMathFunction(functionInfo, s => ReplaceClickable(e.SelectionStart, e.Keyword, s.SelectedFunction));
                return;
            }

            // The keyword is upper-cased before lookup, so a click on "close" passes "CLOSE" as
            // the selected field.
            OpenFormAddField(e.Keyword.ToUpper(), s => ReplaceClickable(e.SelectionStart, e.Keyword, s));
        }
        #endregion


        /// <summary>
        /// The designer container is disposed only on an explicit dispose, and the base class
        /// always gets its call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
