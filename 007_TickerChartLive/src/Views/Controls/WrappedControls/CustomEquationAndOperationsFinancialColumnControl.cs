/*
 * Specializes CustomEquationAndOperationsControl for financial columns by passing
 * FinancialColumn_CodeEditorService to the base. Several insert actions are overridden with empty
 * bodies, so they do nothing here. Only financial indicators and math functions open dialogs.
 * ClickableClick sends a clicked keyword to one of those two dialogs. On OK, the result is handed
 * to ReplaceClickable at the click's selection start and keyword.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ChartControl4.FormulaBuilder;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dailogs.TechnicalStrategy;
using TickerChartLive.Views.Dialogs.FinancialColumn;
namespace TickerChartLive.Views.Controls.WrappedControls
{
	public class CustomEquationAndOperationsFinancialColumnControl : CustomEquationAndOperationsControl
	{
		private IContainer components;

		public CustomEquationAndOperationsFinancialColumnControl()
			: base(FinancialColumn_CodeEditorService.Instance)
		{
		}
		protected override void OpenFormAddCustomIndicatorField(object selectedField, Action<string> textReceived)
		{
		}
		protected override void OpenFormAddField(object selectedField, Action<string> textReceived)
		{
		}
		protected override void OpenFormAddFunction(FunctionInfo selectedFunction, Action<AddTechnicalFunctionDialog> frmFunctions)
		{
		}
		protected override void OpenFormAddBackTestingField(object selectedField, Action<string> textReceived)
		{
		}
		/// <summary>
		/// Shows the dialog modally, centered on screen. On OK, the chosen indicator is turned into
		/// client-format text and passed to the callback. On cancel, the callback is not called.
		/// Errors are logged, not thrown.
		/// </summary>
		protected override void OpenFormAddFinancialIndicator(FinancialIndicatorInfo financialIndicator, Action<string> textReceived)
		{
			try
			{
				AddFinancialIndicatorDialog form = new AddFinancialIndicatorDialog(financialIndicator);
				form.StartPosition = FormStartPosition.CenterScreen;
				if (form.ShowDialog() == DialogResult.OK)
				{
					FinancialIndicatorInfo selectedFinancialIndicator = form.SelectedFinancialIndicator;
					string financialIndicatorClientFormatText = FinancialIndicatorsService.Instance.GetFinancialIndicatorClientFormatText(selectedFinancialIndicator);
					textReceived(financialIndicatorClientFormatText);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}
		protected override void OpenFormAddMathFunction(FunctionInfo selectedFunction, Action<AddTechnicalFunctionDialog> frmFunctions)
		{
			try
			{
				// Offers only the functions of one category, preselecting the given function when
				// there is one.
				FunctionCategory[] byCategory = AvailableTechnicalFunctions.Instance.GetByCategory(ResponseText.StringDecoder.tE1kD1vbB(-618471139 ^ -618474671));
				AddTechnicalFunctionDialog form = new AddTechnicalFunctionDialog(FinancialColumn_CodeEditorService.Instance, byCategory, selectedFunction);
				form.TitleText = TcTextTranslation.ArabizingFormText(ResponseText.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263069981), 10);
				form.StartPosition = FormStartPosition.CenterScreen;
				if (form.ShowDialog() == DialogResult.OK)
				{
					// The callback receives the dialog itself, so it reads SelectedFunction after
					// the dialog has closed.
					frmFunctions(form);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}
		protected override void ClickableClick(ClickableEventArgs e, CustomEquationAndOperationsControl.DelegateReplaceClickable ReplaceClickable)
		{
			// A tag matching a fixed value, ignoring case, first tries the keyword as a function
			// name. If no function has that name, it falls back to treating the keyword as a
			// financial indicator.
			if (e.Tag != null && string.Equals(ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1503391584), ConversionUtils.ToString(e.Tag), StringComparison.OrdinalIgnoreCase))
			{
				FunctionInfo availableFunctionByName = AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(e.Keyword);
				if (availableFunctionByName != null)
				{
					// Works on a clone, so parameters read from the keyword apply to the copy and
					// not to the instance returned by AvailableTechnicalFunctions.
					availableFunctionByName = availableFunctionByName.Clone();
					availableFunctionByName = AvailableTechnicalFunctions.Instance.UpdateFunctionParamters(availableFunctionByName, e.Keyword);
					this.OpenFormAddMathFunction(availableFunctionByName, delegate(AddTechnicalFunctionDialog s)
					{
						ReplaceClickable(e.SelectionStart, e.Keyword, s.SelectedFunction);
					});
				}
				else
				{
					UnAuthorizedFeatureReason unAuthorizedFeatureReason;
					// Indicator editing requires the FinancialFeatures authorization. Without it,
					// a message is shown and nothing changes.
					if (!AuthorizationService.Instance.IsAuthorized(FeatureType.FinancialFeatures, out unAuthorizedFeatureReason))
					{
						FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.FinancialFeatures, TcAppSharedMethods.MainForm, unAuthorizedFeatureReason);
						return;
					}
					// The keyword is trimmed and uppercased before parsing. If parsing returns
					// null, nothing happens.
					FinancialIndicatorInfo financialIndicatorInfo = FinancialIndicatorsService.Instance.CreateFinancialIndicatorFromClientFormatText(e.Keyword.Trim().ToUpper());
					if (financialIndicatorInfo != null)
					{
						this.OpenFormAddFinancialIndicator(financialIndicatorInfo, delegate(string s)
						{
							ReplaceClickable(e.SelectionStart, e.Keyword, s);
						});
					}
				}
				// This return keeps the tagged path from also running the general path below.
				return;
			}
			UnAuthorizedFeatureReason unAuthorizedFeatureReason2;
			// Any other tag, including none, goes straight to the indicator path with the same
			// authorization check.
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.FinancialFeatures, out unAuthorizedFeatureReason2))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.FinancialFeatures, TcAppSharedMethods.MainForm, unAuthorizedFeatureReason2);
				return;
			}
			FinancialIndicatorInfo financialIndicatorInfo2 = FinancialIndicatorsService.Instance.CreateFinancialIndicatorFromClientFormatText(e.Keyword.Trim().ToUpper());
			if (financialIndicatorInfo2 != null)
			{
				// The lambda captures e, so the replacement uses the click's original
				// SelectionStart and Keyword.
				this.OpenFormAddFinancialIndicator(financialIndicatorInfo2, delegate(string s)
				{
					ReplaceClickable(e.SelectionStart, e.Keyword, s);
				});
			}
		}
		protected override void OpenFormAddFreeColumn(object selectedField, Action<string> textReceived)
		{
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
