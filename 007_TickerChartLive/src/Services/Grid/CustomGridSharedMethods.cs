/*
 * Shared grid helpers: a custom-sort comparer and factories for the icon cells of company rows.
 * CustomSort is an iGrid custom-sort handler. It looks up the column's value type through
 * AvailableColumnsService and compares the two cell values by that type. Values that cannot be
 * read as numbers or dates get sentinel values chosen from the current sort order.
 * CreateCellWithIconInfo builds a GridColumnWithIconsCellInfo and fills it with the icon infos the
 * caller asks for through GridIconType flags. The overload taking a form also adds the
 * detailed-quote icon on market watch screens.
 */
#region [Using directives] ------------------------------------------------------------------------------------

using System;

using Common;
using Common.ServerLogger;
using Common.Market;

using EvteRio.Windows.iGridLib;

using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive.Views.Controls.CustomGridContainer;

using FenvoVo.CustomControls.CustomGridControl;

#endregion -----------------------------------------------------------------------------------------------------

namespace TickerChartLive.Services.Grid
{
   public static class CustomGridSharedMethods
   {
       #region [Public Methods] -----------------------------------------------------------------------------
       
       /// <summary>
       /// Writes e.Result as a negative, zero or positive number comparing Value1 to Value2. Each
       /// case reads the column's own sort order and picks its fallbacks from it, so the same code
       /// serves both directions. Any exception, including a lookup or cast failure, is logged and
       /// leaves e.Result untouched.
       /// </summary>
       public static void CustomSort(object sender, iGCustomSortEventArgs e)
       {
           try
           {
               // The sender must be a CustomGrid; any other sender makes this cast throw into the
               // catch block.
               FenvoVo.CustomControls.CustomGridControl.CustomGrid cstDataGrid = (FenvoVo.CustomControls.CustomGridControl.CustomGrid) sender;
               string columnKey = cstDataGrid.Cols[e.ColIndex].Key;
               iGSortObject sortObject = cstDataGrid.SortObject;

               ColumnValueType colValueType = AvailableColumnsService.Instance.GetColumnValueType(columnKey);

               switch (colValueType)
               {
                   case ColumnValueType.CheckboxValue:
                       string xStr = ConversionUtils.ToString(e.Value1);
                       string yStr = ConversionUtils.ToString(e.Value2);

                       // Percent signs are dropped so that, for example, "12.5%" is parsed as
                       // 12.5.
                       xStr = xStr.Replace("%", string.Empty);
                       yStr = yStr.Replace("%", string.Empty);

                       double xToCompare = 0;
                       double yToCompare = 0;
                       // Unreadable text gets double.MaxValue when ascending and double.MinValue
                       // when descending, so it compares above every number in one direction and
                       // below every number in the other. Example, ascending: "12%" against "abc"
                       // gives 12.0 against MaxValue and a result of -1.
                       if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                       {
                           xToCompare = ConversionUtils.IsNumeric(xStr) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(xStr) : double.MaxValue;
                           yToCompare = ConversionUtils.IsNumeric(yStr) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(yStr) : double.MaxValue;
                       }
                       else
                       {
                           xToCompare = ConversionUtils.IsNumeric(xStr) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(xStr) : double.MinValue;
                           yToCompare = ConversionUtils.IsNumeric(yStr) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(yStr) : double.MinValue;
                       }

                       // Two unreadable values receive the same sentinel and so compare as 0.
                       e.Result = xToCompare.CompareTo(yToCompare);

                       break;

                   // Null or whitespace-only cells count as empty; two empties compare equal, and
                   // the break leaves the switch at once.
                   case ColumnValueType.StringValue:

                       if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                       {
                           //Ascending sort
                           if ((e.Value1 == null || Microsoft.VisualBasic.Strings.Trim(ConversionUtils.ToString(e.Value1)) == string.Empty) &&
                              (e.Value2 == null || Microsoft.VisualBasic.Strings.Trim(ConversionUtils.ToString(e.Value2)) == string.Empty))
                           {
                               e.Result = 0;
                               break;
                           }
                           // Ascending: an empty Value1 compares greater (1) and an empty Value2
                           // smaller (-1), placing empties after any text.
                           if (e.Value1 == null || Microsoft.VisualBasic.Strings.Trim(ConversionUtils.ToString(e.Value1)) == string.Empty)
                           {
                               e.Result = 1;
                           }
                           else if (e.Value2 == null || Microsoft.VisualBasic.Strings.Trim(ConversionUtils.ToString(e.Value2)) == string.Empty)
                           {
                               e.Result = -1;
                           }
                           else
                           {
                               // Non-empty pairs use string.Compare with the current culture,
                               // untrimmed, and the same call is used in both directions.
                               e.Result = string.Compare(ConversionUtils.ToString(e.Value1), ConversionUtils.ToString(e.Value2));
                           }
                       }
                       else
                       {
                           //Descending sort
                           if ((e.Value1 == null || Microsoft.VisualBasic.Strings.Trim(ConversionUtils.ToString(e.Value1)) == string.Empty) &&
                              (e.Value2 == null || Microsoft.VisualBasic.Strings.Trim(ConversionUtils.ToString(e.Value2)) == string.Empty))
                           {
                               e.Result = 0;
                               break;
                           }
                           // Descending flips only the empty-cell signs: an empty Value1 gives -1
                           // and an empty Value2 gives 1.
                           if (e.Value1 == null || Microsoft.VisualBasic.Strings.Trim(ConversionUtils.ToString(e.Value1)) == string.Empty)
                           {
                               e.Result = -1;
                           }
                           else if (e.Value2 == null || Microsoft.VisualBasic.Strings.Trim(ConversionUtils.ToString(e.Value2)) == string.Empty)
                           {
                               e.Result = 1;
                           }
                           else
                           {
                               e.Result = string.Compare(ConversionUtils.ToString(e.Value1), ConversionUtils.ToString(e.Value2));
                           }
                       }

                       break;

                   case ColumnValueType.DatetimeValue:

                       // Values that TryParseDateTime rejects become DateTime.MaxValue when
                       // ascending and DateTime.MinValue when descending, mirroring the numeric
                       // fallback.
                       if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                       {
                           System.DateTime xDateTime = System.DateTime.MaxValue;
                           System.DateTime yDateTime = System.DateTime.MaxValue;
                           System.DateTime xDateTimeParsed = new System.DateTime();
                           if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out xDateTimeParsed))
                           {
                               xDateTime = xDateTimeParsed;
                           }
                           System.DateTime yDateTimeParsed = new System.DateTime();
                           if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out yDateTimeParsed))
                           {
                               yDateTime = yDateTimeParsed;
                           }
                           e.Result = xDateTime.CompareTo(yDateTime);
                       }
                       else
                       {
                           System.DateTime xDateTime = System.DateTime.MinValue;
                           System.DateTime yDateTime = System.DateTime.MinValue;

                           System.DateTime xDateTimeParsed = new System.DateTime();
                           if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out xDateTimeParsed))
                           {
                               xDateTime = xDateTimeParsed;
                           }
                           System.DateTime yDateTimeParsed = new System.DateTime();
                           if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out yDateTimeParsed))
                           {
                               yDateTime = yDateTimeParsed;
                           }
                           e.Result = xDateTime.CompareTo(yDateTime);
                       }

                       break;

                   case ColumnValueType.UnsetValue:

                       string xValue = ConversionUtils.ToString(e.Value1);
                       string yValue = ConversionUtils.ToString(e.Value2);

                       // The unset and minimum marker texts are matched case-insensitively and
                       // swapped for the numbers CustomGrid defines for them. The values are then
                       // compared like the checkbox case, without the percent stripping.
                       if (xValue.ToLower() == CustomGrid.UNSET_VALUE_KEY.ToLower())
                       {
                           xValue = CustomGrid.UNSET_VALUE_NUMBER;
                       }
                       if (xValue.ToLower() == CustomGrid.MIN_VALUE_KEY.ToLower())
                       {
                           xValue = CustomGrid.MIN_VALUE_NUMBER;
                       }

                       if (yValue.ToLower() == CustomGrid.UNSET_VALUE_KEY.ToLower())
                       {
                           yValue = CustomGrid.UNSET_VALUE_NUMBER;
                       }
                       if (yValue.ToLower() == CustomGrid.MIN_VALUE_KEY.ToLower())
                       {
                           yValue = CustomGrid.MIN_VALUE_NUMBER;
                       }

                       double xToCompareValue = 0;
                       double yToCompareValue = 0;

                       if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                       {
                           xToCompareValue = ConversionUtils.IsNumeric(xValue) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(xValue) : double.MaxValue;
                           yToCompareValue = ConversionUtils.IsNumeric(yValue) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(yValue) : double.MaxValue;
                       }
                       else
                       {
                           xToCompareValue = ConversionUtils.IsNumeric(xValue) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(xValue) : double.MinValue;
                           yToCompareValue = ConversionUtils.IsNumeric(yValue) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(yValue) : double.MinValue;
                       }

                       e.Result = xToCompareValue.CompareTo(yToCompareValue);

                       break;

                   // Number columns and any other type fall here and leave e.Result as the grid
                   // supplied it.
                   default:
                       break;
               }
           }
           catch (Exception exc)
           {
               ServerLogger.Instance.LogError(exc);
           }
       }

      /// <summary>
      /// Extension that builds an icon cell for a company row from the GridIconType flags in
      /// includedAnnotations, and a null row yields the empty cell. Icons are added in a fixed
      /// order: one DelayedIconInfo per Simple annotation, then the accumulated-loss icon, then the
      /// pre-opening analysis icon. Example: flags Annotation | AccumulatedLoss on a row with two
      /// Simple annotations and one of another type give three icons.
      /// </summary>
      public static GridColumnWithIconsCellInfo CreateCellWithIconInfo(this CompanyRowInfo companyInfo, string cellIdentifier, GridIconType includedAnnotations)
      {
          GridColumnWithIconsCellInfo cell = new GridColumnWithIconsCellInfo(cellIdentifier);

          if (companyInfo == null)
          {
              return cell;
          }

          bool showAnnotationsIcons = includedAnnotations.HasFlag(GridIconType.Annotation);
          bool showMarketPreOpeningAndClosingAnalysisIcon = includedAnnotations.HasFlag(GridIconType.MarketPreOpeningAndClosingAnalysis);
          bool showAccumulatedLossIcon = includedAnnotations.HasFlag(GridIconType.AccumulatedLoss);

          // Non-Simple annotations never get an icon, and with the Annotation flag off the loop
          // adds nothing.
          foreach (AnnotantionInfo ai in companyInfo.CompanyAnnotations)
          {
              if ( (ai.Type == AnnotationType.Simple) && showAnnotationsIcons)
              {
                  cell.Icons.Add(new DelayedIconInfo(ai.Icon, companyInfo.Symbol));
              }
          }

          if (showAccumulatedLossIcon)
          {
              cell.Icons.Add(new AccumulatedLossIconInfo(companyInfo.Symbol));
          }

          if (showMarketPreOpeningAndClosingAnalysisIcon)
          {
              cell.Icons.Add(new MarketPreOpeningAndClosingAnalysisIconInfo(companyInfo.Symbol));
          }
          
          return cell;
      }
      /// <summary>
      /// Builds the same cell as the extension, then appends the advanced-quote icon last. That
      /// happens only when the flag is set and the owner form is a MarketWatchScreen, whose
      /// instance the icon keeps for its tooltip and drawing checks.
      /// </summary>
      public static GridColumnWithIconsCellInfo CreateCellWithIconInfo(System.Windows.Forms.Form ownerScreen, CompanyRowInfo companyInfo, string cellIdentifier, GridIconType includedAnnotations)
      {
          GridColumnWithIconsCellInfo cell = CreateCellWithIconInfo(companyInfo, cellIdentifier, includedAnnotations);


          if (includedAnnotations.HasFlag(GridIconType.AdvancedQuote) && (ownerScreen is MarketWatchScreen))
          {
              cell.Icons.Add(new MarketWatchInstantDetailedQuoteIconInfo((MarketWatchScreen)ownerScreen, companyInfo.Symbol));
          }
         
          return cell;
      }
      #endregion
   }
}
