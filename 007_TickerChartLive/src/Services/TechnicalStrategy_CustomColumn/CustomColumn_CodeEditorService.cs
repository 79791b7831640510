/*
 * Supplies a formula editor with the names it may accept, and converts formulas between display
 * names and code names. A single lazily created instance caches three lists: fixed operator
 * tokens, function names in Arabic and English from AvailableTechnicalFunctions, and lowercase
 * column captions from AvailableColumnsService. IsValidFunction asks AvailableTechnicalFunctions
 * first, passing IsValidField as its field check, and otherwise falls back to IsValidField.
 * IsValidField matches against the cached captions and then the operator tokens. TranslateFormula
 * and RestoreTranslatedFormula scan a formula and swap each recognised function name for its code
 * name or its plain name. Only the field cache can be dropped, through ClearCachedFields, and the
 * next ListFields call rebuilds it.
 */
using System;
using System.Collections.Generic;
using TickerChartLive.Controls;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Views.Controls.WrappedControls;
using TickerChartLive.Views.Dailogs.TechnicalStrategy;
using TickerChartLive.Views.Screens.CustomColumn;
namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
	public class CustomColumn_CodeEditorService : IEditorOperations, IEditorCompilar
	{
		/// <summary>
		/// Created on the first read of Instance and reused after that; the private constructor
		/// keeps it the only instance.
		/// </summary>
		private static CustomColumn_CodeEditorService _instance;

		private string[] _preDefinedKeywords;

		/// <summary>
		/// Holds the Arabic and the English name of every function, so there are two entries per
		/// function; nothing resets it once built.
		/// </summary>
		private string[] _cachedFunctionNames;

		/// <summary>
		/// Lowercase captions built by ListFields; ClearCachedFields sets it to null so the next
		/// call rebuilds it.
		/// </summary>
		private string[] _cachedFields;

		public static CustomColumn_CodeEditorService Instance
		{
			get
			{
				bool instanceMissing = CustomColumn_CodeEditorService._instance == null;
				if (instanceMissing)
				{
					CustomColumn_CodeEditorService._instance = new CustomColumn_CodeEditorService();
				}
				return CustomColumn_CodeEditorService._instance;
			}
		}

		private CustomColumn_CodeEditorService()
		{
		}

		/// <summary>
		/// Built once and reused. The tokens include the "_{" and "}" markers that
		/// IndicatorSeries.GetFormulaString writes around a source parameter, so IsValidField
		/// accepts those markers too.
		/// </summary>
		public string[] PreDefinedKeywords()
		{
			if (this._preDefinedKeywords == null)
			{
                this._preDefinedKeywords = new[]
				{
					"&&",
					"||",
					">=",
					"<=",
					">",
					"<",
					"_{",
					"}"
				};
			}
			return this._preDefinedKeywords;
		}

		public bool IsValidFunction(string function)
		{
			bool result;
			if (AvailableTechnicalFunctions.Instance.IsValidFunction(function, new AvailableTechnicalFunctions.DelegateIsValidField(IsValidField)))
			{
				result = true;
			}
			else
			{
				// The fallback means a plain column caption or an operator token is also accepted
				// as a function.
				result = IsValidField(function);
			}
			return result;
		}

		public bool IsValidField(string field)
		{
			if (!string.IsNullOrEmpty(field))
			{
				// Lowercased and trimmed to match the lowercase captions from ListFields, so "
				// Close " is compared as "close"; null or empty input is compared unchanged.
				field = field.ToLower().Trim();
			}
			bool notAField = Array.IndexOf<string>(this.ListFields(), field) == -1;
			bool result;
			if (notAField)
			{
				result = (Array.IndexOf<string>(this.PreDefinedKeywords(), field) != -1);
			}
			else
			{
				result = true;
			}
			return result;
		}

		public void ClearCachedFields()
		{
			this._cachedFields = null;
		}

		public string[] ListFunctions()
		{
			try
			{
				// Once cached, the catalogue is not read again, so functions added later do not
				// appear.
				bool hasCache = this._cachedFunctionNames != null;
				if (hasCache)
				{
					return this._cachedFunctionNames;
				}
				FunctionCategory[] byCategory = AvailableTechnicalFunctions.Instance.GetAllFunctions();
                System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
				for (int i = 0; i < byCategory.Length; i++)
				{
					foreach (FunctionInfo function in byCategory[i].Functions)
					{
						list.Add(function.ArName.Replace("تيكر تشارت", "TickerChart"));
						list.Add(function.EnName.Replace("TickerChart", "TickerChart"));
					}
				}
				this._cachedFunctionNames = list.ToArray();
				return this._cachedFunctionNames;
			}
			catch (Exception ex)
			{
				// The error is logged and null is returned; the cache stays unset, so the next
				// call tries again.
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
			return null;
		}

		public string DefaultSelectedMathField1()
		{
			return "TickerChart";
		}

		public string DefaultSelectedMathField2()
		{
			return "TickerChart";
		}

		public string[] ListFields()
		{
			try
			{
				bool hasCache = this._cachedFields != null;
				if (hasCache)
				{
					return this._cachedFields;
				}
				// Reads only the custom column dialog's columns in the ETF property and technical
				// field categories.
				AvailableColumnInfo[] allColumnsInfo = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.CustomColumnDialog, AvailableColumnCategory.ETF_property | AvailableColumnCategory.TechnicalField);
				System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
				// These raw column names are dropped before caption conversion, so they never
				// become valid fields.
				string[] excludedNames = new string[]
				{
					"TickerChartCaption",
					"TickerChartShortName",
					"TickerChartName",
					"id",
					"TickerChartIssuer",
					"TickerChartSector",
					"TickerChartIndustry",
					"TickerChartFaceValue"
				};
				for (int i = 0; i < allColumnsInfo.Length; i++)
				{
					string name = allColumnsInfo[i].Name;
					bool notExcluded = Array.IndexOf<string>(excludedNames, name) == -1;
					if (notExcluded)
					{
						if (!string.IsNullOrEmpty(name))
						{
							// Column IDs are turned into captions; a caption that comes back empty
							// is skipped rather than added.
							name = CustomColumnService.Instance.ConvertTechnicalIndicatorIDToCaption(name);
						}
						if (!string.IsNullOrEmpty(name))
						{
							list.Add(name.ToLower());
						}
					}
				}
				this._cachedFields = list.ToArray();
				return this._cachedFields;
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
			return null;
		}

		/// <summary>
		/// Shows the add-field dialog modally with selectedField preselected, and passes the chosen
		/// column name to textReceived only when the user confirms with OK; errors are logged, not
		/// rethrown.
		/// </summary>
		public void OpenFormAddField(string selectedField, Action<string> textReceived, bool needToIgnoreSourceParam)
		{
			checked
			{
				try
				{
					AddCustomColumnFieldDialog addCustomColumnFieldDialog = new AddCustomColumnFieldDialog(selectedField);
					if (addCustomColumnFieldDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						textReceived(addCustomColumnFieldDialog.SelectedColumnName);
					}
				}
				catch (Exception ex)
				{
					Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
				}
			}
		}

		/// <summary>
		/// Walks the formula by index. A name found at i that is a valid function known to the
		/// catalogue is replaced in place by its code name for the chosen language. The index then
		/// skips past the inserted text plus one character, so replacements are never rescanned.
		/// For example, a two-letter name replaced by a seven-letter code name moves i from 0 to 8.
		/// </summary>
		public string TranslateFormula(string original, bool inArabic)
		{
			checked
			{
				int i = 0;
				while (i < original.Length)
				{
					string varName = Common.StringSearchUtil.GetVarName(original, i, null);
					if (string.IsNullOrEmpty(varName))
					{
						i += varName.Length;
					}
					else
					{
						string functionIfExist = Common.StringSearchUtil.GetFunctionIfExist(original, varName, i);
						if (!string.IsNullOrEmpty(functionIfExist) && this.IsValidFunction(functionIfExist))
						{
							FunctionInfo availableFunctionByName = AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(functionIfExist);
							if (availableFunctionByName != null)
							{
								original = original.Remove(i, varName.Length);
								string codeName = availableFunctionByName.CodeName(inArabic);
								original = original.Insert(i, codeName);
								varName = codeName;
							}
						}
						// Moves past the name, or past its replacement when one was inserted.
						i += varName.Length;
					}
					i++;
				}
				return original;
			}
		}

		/// <summary>
		/// Reverses TranslateFormula with the same scan, writing back each known function's Name
		/// instead of its code name.
		/// </summary>
		public string RestoreTranslatedFormula(string original)
		{
			checked
			{
				int i = 0;
				while (i < original.Length)
				{
					string varName = Common.StringSearchUtil.GetVarName(original, i, null);
					if (string.IsNullOrEmpty(varName))
					{
						i += varName.Length;
					}
					else
					{
						string functionIfExist = Common.StringSearchUtil.GetFunctionIfExist(original, varName, i);
						if (!string.IsNullOrEmpty(functionIfExist) && this.IsValidFunction(functionIfExist))
						{
							FunctionInfo availableFunctionByName = AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(functionIfExist);
							if (availableFunctionByName != null)
							{
								original = original.Remove(i, varName.Length);
								string name = availableFunctionByName.Name;
								original = original.Insert(i, name);
								varName = name;
							}
						}
						i += varName.Length;
					}
					i++;
				}
				return original;
			}
		}
	}
}
