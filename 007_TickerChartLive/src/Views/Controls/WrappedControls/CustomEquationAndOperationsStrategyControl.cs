/*
 * Edits a strategy formula and resolves a clicked keyword to the right editing dialog. The base
 * editor is built on the Strategy_CodeEditorService singleton, which has its
 * IsBackTesting_ExitFormula flag set just before the base constructor runs. Because every instance
 * shares that singleton, the most recently built control sets the flag for all of them.
 * ClickableClick tries the keyword against several sources in a fixed order: catalogue functions
 * for tagged keywords, then back-testing fields, technical indicators, custom indicators, free
 * columns and financial indicators. The first match opens its dialog. On OK, the dialog's formula
 * text replaces the keyword through ReplaceClickable. Most dialog hooks log their exceptions
 * instead of throwing them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ChartControl4.FormulaBuilder;
using Common;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Views.Dailogs.TechnicalStrategy;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartLive.Views.Dialogs.FinancialColumn;
using TickerChartLive.Views.Dialogs.FreeColumns;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.CustomIndicatorStrategy;
using TickerChartLive.Views.Dialogs.IndicatorBuilder;
using ServerLogger = Common.ServerLogger;

namespace TickerChartLive.Views.Controls.WrappedControls
{
    public class CustomEquationAndOperationsStrategyControl : CustomEquationAndOperationsControl
    {
        private bool isInitialized;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The editor checks formulas through the strategy service, set for an exit or an entry
        /// formula before the editor is built.
        /// </summary>
        /// <summary>
        /// The editor of an entry formula.
        /// </summary>
        public CustomEquationAndOperationsStrategyControl()
            : this(false)
        {
        }

        /// <summary>
        /// StrategyCompilar runs inside the base-constructor call, so the flag is already set
        /// before the base editor gets the service.
        /// </summary>
        public CustomEquationAndOperationsStrategyControl(bool isBackTestingExitFormula)
            : base(StrategyCompilar(isBackTestingExitFormula))
        {
        }

        /// <summary>
        /// The flag is written to the shared Instance rather than to a copy, so building an entry
        /// editor after an exit editor sets the flag back to false for both.
        /// </summary>
        private static Strategy_CodeEditorService StrategyCompilar(bool isBackTestingExitFormula)
        {
            Strategy_CodeEditorService.Instance.IsBackTesting_ExitFormula = isBackTestingExitFormula;
            return Strategy_CodeEditorService.Instance;
        }

        #region Open Forms


        /// <summary>
        /// When the user has no custom indicators, a Yes answer opens the indicator builder on the
        /// main form. No text is inserted in either case, and the method returns.
        /// </summary>
        protected override void OpenFormAddCustomIndicatorField(
            object selectedField,
            Action<string> textReceived)
        {
            try
            {

                if (!CustomIndicatorAsStrategyService.Instance.UserHaveCustomIndicatorsStrategies())
                {
                    if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams("_You Do not Have Any Custom Indicator".ArabizingFormText(0), "", "_Add New Custom Indicator".ArabizingFormText(30), "_Would you Like to add a custom Indicator?".ArabizingFormText(32)), this, false) == DialogResult.Yes)
                    {
                        ZenraNixFormulasOperation.Instance.OpenIndicatorBuilder(TcAppSharedMethods.MainForm,
                                                                                 new IndicatorBuilderDetails());
                    }

                    return;
                }

                // Because of the "as" cast, any selectedField that is not a
                // CustomIndicatorStrategyInfo reaches the dialog as null.
                AddEditCustomIndicatorAsAFieldDialog dialog = new AddEditCustomIndicatorAsAFieldDialog(selectedField as CustomIndicatorStrategyInfo,
                                                                                                       AddEditCustomIndicatorAsAFieldDialog.IndicatorUIComponent.ShowAll);

                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    // The formula text is converted from server to client format before insertion.
                    // This is the reverse of the client-to-server conversion ClickableClick
                    // applies before parsing a tagged keyword.
                    var sring = dialog.SelectedCustomIndicatorStrategyInfo.GetFormulaString(false);
                    sring = AvailableTechnicalIndicators.Instance.ConvertServerToClientFormat(sring);
                    textReceived(sring);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        
        
        protected override void OpenFormAddField(
            object selectedField,
            Action<string> textReceived)
        {
            try
            {
                // A selectedField that is not an IndicatorSeries reaches the dialog as null
                // because of the "as" cast.
                AddTechnicalIndicatorDialog dialog = new AddTechnicalIndicatorDialog(selectedField as IndicatorSeries,
                                                                                     AddTechnicalIndicatorDialog.IndicatorUIComponent.ShowAll);
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    // The same round trip as custom indicators: the server-format formula string
                    // is converted to client format before it is inserted.
                    var sring = dialog.SelectedSeries.GetFormulaString(false);
                    sring = AvailableTechnicalIndicators.Instance.ConvertServerToClientFormat(sring);
                    textReceived(sring);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        protected override void OpenFormAddFunction(
            FunctionInfo selectedFunction,
            Action<AddTechnicalFunctionDialog> frmFunctions)
        {
            try
            {
                // This general function dialog offers only the technical category. Math functions
                // go through OpenFormAddMathFunction.
                FunctionCategory[] availableFunctions =
                    AvailableTechnicalFunctions.Instance.GetByCategory(FunctionCategory.TechnicalCategory);

                var frm =
                    new AddTechnicalFunctionDialog(
                        Strategy_CodeEditorService.Instance,
                        availableFunctions,
                        selectedFunction)
                    {
                        TitleText = "".ArabizingFormText(0)
                    };

                frm.StartPosition = FormStartPosition.CenterScreen;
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

        protected override void OpenFormAddFinancialIndicator(
            FinancialIndicatorInfo financialIndicator,
            Action<string> textReceived)
        {
            try
            {
                // The financial indicator from the click is passed in as the dialog's starting
                // selection.
                var dialog = new AddFinancialIndicatorDialog(financialIndicator)
                {
                };

                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    FinancialIndicatorInfo info = dialog.SelectedFinancialIndicator;
                    // The service produces client-format text directly, so no server-to-client
                    // conversion follows.
                    var sring = FinancialIndicatorsService.Instance.GetFinancialIndicatorClientFormatText(info);
                    textReceived(sring);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }


        protected override void OpenFormAddBackTestingField(
            object selectedField,
            Action<string> textReceived)
        {
            try
            {
                // A selectedField of any other type reaches the dialog as null.
                AddBackTestingFieldDialog field =
                    new AddBackTestingFieldDialog(selectedField as cls_BackTestingFieldInfo);

                field.StartPosition = FormStartPosition.CenterScreen;
                if (DialogResult.OK == field.ShowDialog())
                {
                    // The back-testing field's formula string is inserted as it comes, with no
                    // format conversion.
                    var sring = field.SelectedField.GetFormulaString();
                    textReceived(sring);

                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        protected override void OpenFormAddMathFunction(
            FunctionInfo selectedFunction,
            Action<AddTechnicalFunctionDialog> frmFunctions)
        {
            try
            {
                // This matches the custom-column editor's Math dialog, but it runs against the
                // strategy service.
                FunctionCategory[] availableFunctions =
                    AvailableTechnicalFunctions.Instance.GetByCategory("Math");

                var frm =
                    new AddTechnicalFunctionDialog(
                        Strategy_CodeEditorService.Instance,
                        availableFunctions,
                        selectedFunction)
                    {
                        TitleText = "Open Source Code"
                        .ArabizingFormText(10)
                    };

                frm.StartPosition = FormStartPosition.CenterScreen;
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
            // A tagged keyword is first looked up as a function. A null or different tag goes on
            // to the untagged lookups further down.
            if (e.Tag != null && "rTICKER_CUSTOM_COLUMN".Equals(
                    ConversionUtils.ToString(e.Tag),
                    StringComparison.OrdinalIgnoreCase))
            {
                FunctionInfo functionInfo =
                  AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(e.Keyword);

                // When the keyword is not a function, the tagged path tries indicators instead:
                // technical first, then custom, then financial.
                if (functionInfo == null)
                {
                    #region TI
                    // The keyword is converted to server format and upper-cased before parsing. An
                    // empty result ends the click with no dialog.
                    var series = AvailableTechnicalIndicators.Instance.ConvertClientToServerFormat(e.Keyword).ToUpper();

                    if (string.IsNullOrEmpty(series))
                    {
                        return;
                    }

                    IndicatorSeries info = AvailableTechnicalIndicators.Instance.CreateIndicatorFromText(series);
                    if (info == null)
                    {
                        CustomIndicatorStrategyInfo customIndicatorStrategyInfo;
                        customIndicatorStrategyInfo = CustomIndicatorAsStrategyService.Instance.CreateIndicatorFromText(series);
                        if (customIndicatorStrategyInfo == null)
                        {
                            // The financial lookup uses the original keyword, trimmed and
                            // upper-cased, not the server-format text.
                            FinancialIndicatorInfo financialIndicatorInfo;
                            financialIndicatorInfo =
                                FinancialIndicatorsService.Instance.CreateFinancialIndicatorFromClientFormatText(
                                    e.Keyword.Trim().ToUpper());

                            if (financialIndicatorInfo != null)
                            {
                                OpenFormAddFinancialIndicator(financialIndicatorInfo,
                                                               s => ReplaceClickable(e.SelectionStart, e.Keyword, s));
                                return;

                            }
                        }

                        // This line is also reached when neither a custom nor a financial
                        // indicator matched, and then customIndicatorStrategyInfo is null.
                        OpenFormAddCustomIndicatorField(customIndicatorStrategyInfo,
                                                        s => ReplaceClickable(e.SelectionStart, e.Keyword, s));
                        return;

                    }

                    OpenFormAddField(info, s => ReplaceClickable(e.SelectionStart, e.Keyword, s));
                    return;

                    #endregion
                }

                // The catalogue entry is cloned before UpdateFunctionParamters receives it with
                // the clicked keyword, and the dialog opens on that updated result.
                functionInfo = functionInfo.Clone();
                functionInfo =
                    AvailableTechnicalFunctions.Instance.UpdateFunctionParamters(functionInfo, e.Keyword);

                // Math functions get a dialog limited to the "Math" category; every
                // other function uses the general dialog.
                if (functionInfo.EnCategoryName == "Math")
                {
                    OpenFormAddMathFunction(functionInfo, s => ReplaceClickable(e.SelectionStart, e.Keyword, s.SelectedFunction));
                    return;
                }

                // On OK, the dialog's SelectedFunction replaces the keyword starting at
                // e.SelectionStart.
                OpenFormAddFunction(functionInfo, s => ReplaceClickable(e.SelectionStart, e.Keyword, s.SelectedFunction));
                return;
            }

            // Back-testing fields are checked only when the user is authorized for that feature.
            // Validity is checked on the trimmed keyword, and the field is built from the trimmed,
            // upper-cased keyword.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.BackTesting) &&
          AvailableBackTestingFields.Instance.IsValidBackTestingField(e.Keyword.Trim()))
            {
                cls_BackTestingFieldInfo field =
                    AvailableBackTestingFields.Instance.CreateFieldFromText(e.Keyword.Trim().ToUpper());
                OpenFormAddBackTestingField(field, s => ReplaceClickable(e.SelectionStart, e.Keyword, s));
                return;
            }

            #region TI
            IndicatorSeries info1;
            // Unlike the tagged path, the untagged lookup does not convert the keyword to server
            // format before parsing it as an indicator.
            info1 = AvailableTechnicalIndicators.Instance.CreateIndicatorFromText(e.Keyword.Trim().ToUpper());

            if (info1 != null)
            {
                OpenFormAddField(info1, s => ReplaceClickable(e.SelectionStart, e.Keyword, s));
                return;
            }
            #endregion TI
            #region IC
            CustomIndicatorStrategyInfo customIndicatorStrategyInfo1;
            // Custom indicators are tried only after technical indicators fail, so a keyword that
            // parses as both opens the technical indicator dialog.
            customIndicatorStrategyInfo1 =
                CustomIndicatorAsStrategyService.Instance.CreateIndicatorFromText(e.Keyword.Trim().ToUpper());

            if (customIndicatorStrategyInfo1 != null)
            {
                OpenFormAddCustomIndicatorField(customIndicatorStrategyInfo1,
                                                s => ReplaceClickable(e.SelectionStart, e.Keyword, s));
                return;
            }
            #endregion IC
            #region FC
            FreeColumnInfo freeColumnInfo1;
            // Free columns are matched on the trimmed friendly caption without upper-casing, which
            // is the same caption form OpenFormAddFreeColumn inserts.
            freeColumnInfo1 =
                FreeColumnsService.Instance.GetServerFreeColumnInfoByFriendlyCaption(e.Keyword.Trim());

            if (freeColumnInfo1 != null)
            {
                OpenFormAddFreeColumn(freeColumnInfo1,
                                     s => ReplaceClickable(e.SelectionStart, e.Keyword, s));
                return;
            }
            #endregion FC
            #region FS

            FinancialIndicatorInfo financialIndicatorInfo1;
            // Financial indicators are tried last. If nothing matches, the click opens no dialog
            // and the text stays as it is.
            financialIndicatorInfo1 = FinancialIndicatorsService.Instance.CreateFinancialIndicatorFromClientFormatText(e.Keyword.Trim().ToUpper());

            if (financialIndicatorInfo1 != null)
            {
                OpenFormAddFinancialIndicator(financialIndicatorInfo1,
                                                   s => ReplaceClickable(e.SelectionStart, e.Keyword, s));
                return;
            }
            #endregion FS
        }


        protected override void OpenFormAddFreeColumn(
           object selectedField,
           Action<string> textReceived)
        {
            // When the user has no numeric free columns, a Yes answer offers to create one. Either
            // way, the existing-column dialog is skipped.
            if (!FreeColumnsService.Instance.UserHaveNumericFreeColumns())
            {
                if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams("_You don't have any Free Column".ArabizingFormText(0), "", "_Do you Want to Add A free Column?".ArabizingFormText(66)), this, false) == DialogResult.Yes)
                {
                    // add New free column
                    AddNewFreeColumnDialog dlg = new AddNewFreeColumnDialog();

                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    // Cancelling the new-column dialog inserts nothing.
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }


                    // The new column is read back by its ID and inserted as its friendly caption.
                    // That is the form the click lookup later matches on.
                    var newInfo = FreeColumnsService.Instance.GetFreeColumnInfo(dlg.FreeColumnID);
                    var text = FreeColumnsService.Instance.GetFreeColumnFriendlyCaption(newInfo.Caption);


                    textReceived(text);


                }

                return;
            }
            // The direct cast lets null through, but a selectedField of any other type throws
            // InvalidCastException.
            var frm = new AddFreeColumnDialog((FreeColumnInfo)selectedField);

            frm.StartPosition = FormStartPosition.CenterScreen;
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The chosen column is inserted as its friendly caption, the same form the free-column
            // lookup in ClickableClick resolves.
            var caption = FreeColumnsService.Instance.GetFreeColumnFriendlyCaption
                                     (frm.SelectedFreeColumn.Caption);
            textReceived(caption);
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
