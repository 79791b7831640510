/*
 * Imports and exports user-defined items (conditional formats, financial columns, free columns,
 * technical strategies, custom columns and custom filters) as indented JSON files that carry
 * embedded type names. Export wraps the item in its Exported object, renumbers every id inside it,
 * nested dependencies included, into file-local ids, rewrites formulas to use them, and writes the
 * file. Import deserializes through a binder that limits which embedded types may be created,
 * converts the result to an Imported object, and saves the dependencies the item carries in a
 * fixed order: conditional formats, free columns, financial columns, technical strategies, custom
 * columns. Each old-to-new id is recorded in a shared map, so later items and the final update of
 * the top-level item can use the new ids. Strategy, custom column and filter imports run off the
 * calling thread and report back through a callback posted to the main form.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Common;
using Common.ServerLogger;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Views.Dialogs.ImportExport;

namespace TickerChartLive.Services.ImportExport
{
    /// <summary>
    /// Supports all import and export operations
    /// </summary>
    public static class ImportExportHandler
    {
        /// <summary>
        /// One binder instance is shared by every import, including those on background threads; it
        /// holds no fields and is only placed into serializer settings.
        /// </summary>
        private static readonly ImportTypesBinder ImportTypeBinder = new ImportTypesBinder();

        /// <summary>
        /// Resolves embedded type names only to types of this application and generic collections of them
        /// </summary>
        private sealed class ImportTypesBinder : DefaultSerializationBinder
        {
            /// <summary>
            /// Runs for each $type name met during deserialization. The default binder resolves the
            /// name first. An unresolvable name or a disallowed type throws
            /// JsonSerializationException, which aborts the whole deserialization instead of
            /// skipping that one value.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = base.BindToType(assemblyName, typeName);
                if (type == null || !IsAllowed(type))
                {
                    throw new JsonSerializationException("Type not allowed in imported file: " + typeName);
                }

                return type;
            }

            /// <summary>
            /// Decides recursively whether a resolved type may be created. For example,
            /// List&lt;ExportedFileInfo&gt; and Dictionary&lt;string, int&gt; pass, while object[]
            /// fails because object is neither in this application's assembly nor primitive.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                // Arrays are judged by their element type, so ExportedFileInfo[] passes exactly
                // when ExportedFileInfo does.
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }

                if (type.IsGenericType)
                {
                    var definition = type.GetGenericTypeDefinition();
                    // The open generic must come from this application's assembly or from
                    // System.Collections.Generic. Nullable<int> is rejected here because
                    // Nullable<> lives in the System namespace.
                    if (definition.Assembly != typeof(ExportedFileInfo).Assembly && definition.Namespace != "System.Collections.Generic")
                    {
                        return false;
                    }

                    // Every type argument must pass the same test, so Dictionary<string, List<T>>
                    // is walked down to T.
                    foreach (var argument in type.GetGenericArguments())
                    {
                        if (!IsAllowed(argument))
                        {
                            return false;
                        }
                    }

                    return true;
                }

                // Non-generic types pass only when they are in this application's assembly,
                // primitive (int, bool, double and so on), an enum, or string. Decimal and
                // DateTime are not primitive in .NET, so a $type naming them is rejected.
                return type.Assembly == typeof(ExportedFileInfo).Assembly || type.IsPrimitive || type.IsEnum || type == typeof(string);
            }
        }

        #region Conditional Format

        /// <summary>
        /// Import process handling for <see cref="ConditionalFormattingInfo"/>
        /// </summary>
        /// <param name="fileContent">In json format</param>
        /// <returns>Saved <see cref="ConditionalFormattingInfo"/></returns>
        public static ConditionalFormattingInfo ImportConditionalFormat(string fileContent)
        {
            // TypeNameHandling.Auto honours a $type only where the file states one, and every such
            // name goes through the binder. NullValueHandling.Ignore skips JSON nulls, so those
            // members keep whatever the constructors set.
            var temp = JsonConvert.DeserializeObject<ExportedConditionalFormattingInfo>(fileContent, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                TypeNameHandling = TypeNameHandling.Auto,
                SerializationBinder = ImportTypeBinder
            });

            // Turns the file object into the application's ConditionalFormattingInfo.
            var importedConditionFormat = new ImportedConditionalFormattingInfo(temp);
            var conditionFormat = importedConditionFormat.ConditionalFormattingInfo;

            // The new ID is set before renaming because InsureUniqueName takes it as an argument.
            // The returned format is not added to ConditionalFormattingService here, unlike in
            // SaveConditionalFormat.
            conditionFormat.ID = ConditionalFormattingService.Instance.GetNewID();
            conditionFormat.Name = ConditionalFormattingService.Instance.InsureUniqueName(conditionFormat.Name, conditionFormat.ID);
            return conditionFormat;
        }

        /// <summary>
        /// Exports <paramref name="conditionFormat"/> to <paramref name="destinationFilePath"/> file
        /// </summary>
        /// <param name="conditionFormat">The <see cref="ConditionalFormattingInfo"/> to export</param>
        /// <param name="destinationFilePath">destination path to save the exported <see cref="ConditionalFormattingInfo"/></param>
        public static void ExportConditionalFormat(ConditionalFormattingInfo conditionFormat, string destinationFilePath)
        {
            var exportCondition = new ExportedConditionalFormattingInfo(conditionFormat);
            // Renumbers ids into file-local ones with a fresh map, so this export's numbering for
            // each type starts at index 0.
            PrepareFileIdsForExport(exportCondition);

            // Auto writes $type only where the runtime type differs from the declared type. Those
            // are the names the import binder later checks.
            var settingJson = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                NullValueHandling = NullValueHandling.Ignore,
                Formatting = Formatting.Indented
            };

            string fileContent = JsonConvert.SerializeObject(exportCondition, settingJson);

            // Creates the target directory first if it is missing.
            WriteExportedFile(destinationFilePath, fileContent);
        }

        #endregion  Conditional Format

        #region Financial Column

        /// <summary>
        /// Import process handling for <see cref="FinancialColumnInfo"/>
        /// </summary>
        /// <param name="fileContent">In json format</param>
        /// <returns>Saved <see cref="FinancialColumnInfo"/></returns>
        public static FinancialColumnInfo ImportFinancialColumn(string fileContent)
        {
            var temp = JsonConvert.DeserializeObject<ExportedFinancialColumnInfo>(fileContent, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                TypeNameHandling = TypeNameHandling.Auto,
                SerializationBinder = ImportTypeBinder
            });

            var importedFinancialCol = new ImportedFinancialColumnInfo(temp);
            // Only a file that carried a conditional format saves one. The fresh id returned
            // replaces the column's reference. The financial column itself is returned without
            // being added to FinancialColumnService here.
            if (importedFinancialCol.ConditionalFormattingInfo != null)
            {
                importedFinancialCol.FinancialColumnInfo.ConditionalFormatId = SaveConditionalFormat(importedFinancialCol.ConditionalFormattingInfo);
            }

            // Files without a conditional format return the column with ConditionalFormatId as the
            // conversion left it.
            return importedFinancialCol.FinancialColumnInfo;
        }

        /// <summary>
        /// Exports <paramref name="financialColumn"/> to <paramref name="destinationFilePath"/> file
        /// </summary>
        /// <param name="financialColumn">The <see cref="FinancialColumnInfo"/> to export</param>
        /// <param name="destinationFilePath">destination path to save the exported <see cref="FinancialColumnInfo"/></param>
        public static void ExportFinancialColumn(FinancialColumnInfo financialColumn, string destinationFilePath)
        {
            var exportedFinancialCol = new ExportedFinancialColumnInfo(financialColumn);
            PrepareFileIdsForExport(exportedFinancialCol);

            var settingJson = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                NullValueHandling = NullValueHandling.Ignore,
                Formatting = Formatting.Indented
            };

            string fileContent = JsonConvert.SerializeObject(exportedFinancialCol, settingJson);

            WriteExportedFile(destinationFilePath, fileContent);
        }

        #endregion  Financial Column

        #region Free Columns

        /// <summary>
        /// Import process handling for <see cref="FreeColumnInfo"/>
        /// </summary>
        /// <param name="fileContent">In json format</param>
        /// <returns>Saved <see cref="FreeColumnInfo"/></returns>
        public static List<FreeColumnInfo> ImportFreeColumns(string fileContent)
        {
            var temp = JsonConvert.DeserializeObject<ExportedFreeColumnsInfo>(fileContent, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                TypeNameHandling = TypeNameHandling.Auto,
                SerializationBinder = ImportTypeBinder
            });

            var importedFreeCols = new ImportedFreeColumnsInfo(temp);
            // Each embedded format gets a new id and is added to the service. Unlike the strategy,
            // column and filter imports, no old-to-new id map is built here.
            foreach (var conditionFormat in importedFreeCols.ConditionalFormats)
            {
                SaveConditionalFormat(conditionFormat);
            }

            return importedFreeCols.FreeColumns;
        }

        /// <summary>
        /// Exports <paramref name="freeColumns"/> to <paramref name="destinationFilePath"/> file
        /// </summary>
        /// <param name="freeColumns">The list of <see cref="FreeColumnInfo"/> to export</param>
        /// <param name="destinationFilePath">destination path to save the exported <see cref="FreeColumnInfo"/></param>
        public static void ExportFreeColumns(List<FreeColumnInfo> freeColumns, string destinationFilePath)
        {
            var exportedFreeCols = new ExportedFreeColumnsInfo(freeColumns);
            // One map is shared across all free columns. An old id that appears in several columns
            // gets the same file id, and numbering continues across columns (0, 1, 2) instead of
            // restarting for each.
            PrepareExportedFreeColumns(exportedFreeCols);

            var settingJson = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                NullValueHandling = NullValueHandling.Ignore,
                Formatting = Formatting.Indented
            };

            string fileContent = JsonConvert.SerializeObject(exportedFreeCols, settingJson);
            WriteExportedFile(destinationFilePath, fileContent);
        }

        #endregion  Free Columns

        #region Technical Strategy

        /// <summary>
        /// Delegate for importing technical strategy
        /// </summary>
        /// <param name="importResult">Status of ongoing import operation</param>
        /// <param name="technicalStrategyInfo">Imported strategy</param>
        public delegate void DelegateImportTechnicalStrategyCallBack(ImportFileDialogResult importResult, TechnicalStrategyInfo technicalStrategyInfo);

        /// <summary>
        /// Exists so the worker can be started with the delegate's BeginInvoke, which runs it
        /// asynchronously on a thread-pool thread.
        /// </summary>
        private delegate void ImportTechnicalStrategyHandler(string fileContent, DelegateImportTechnicalStrategyCallBack callBack);

        /// <summary>
        /// Import process handling for <see cref="TechnicalStrategyInfo"/>
        /// </summary>
        /// <param name="fileContent">In json format</param>
        /// <param name="callBack">Called once the import is completed, with the result of the import operation</param>
        /// <remarks>If it involves uploading free columns it may take some time. So the import is handled on a different thread</remarks>
        public static void ImportTechnicalStrategy(string fileContent, DelegateImportTechnicalStrategyCallBack callBack)
        {
            // Returns at once. The worker catches its own exceptions and reports every outcome
            // through callBack, so nothing is read back from the asynchronous call.
            new ImportTechnicalStrategyHandler(ImportTechnicalStrategyOnNewThread).BeginInvoke(fileContent, callBack, null, null);
        }

        /// <summary>
        /// Each path ends in one Control.BeginInvoke on the main form, so callBack runs on that
        /// form's thread. A missing strategy or any exception gives InvalidFile with null;
        /// otherwise the save result is passed together with the strategy.
        /// </summary>
        private static void ImportTechnicalStrategyOnNewThread(string fileContent, DelegateImportTechnicalStrategyCallBack callBack)
        {
            try
            {
                var temp = JsonConvert.DeserializeObject<ExportedTechnicalStrategyInfo>(fileContent,
                    new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        TypeNameHandling = TypeNameHandling.Auto,
                        SerializationBinder = ImportTypeBinder
                    });

                var importedStrategy = new ImportedTechnicalStrategyInfo(temp);

                // A conversion that yields no TechnicalStrategyInfo is reported as an invalid
                // file, and nothing is saved.
                if (importedStrategy == null || importedStrategy.TechnicalStrategyInfo == null)
                {
                    TcAppSharedMethods.MainForm.BeginInvoke(callBack, ImportFileDialogResult.InvalidFile, null);
                    return;
                }

                var importResult = SaveImportedTechnicalStrategyInfo(importedStrategy);

                // The strategy is passed even when importResult is HasEmptyFreeColumn or
                // ServerIssue, so the receiver must check the result before using it.
                TcAppSharedMethods.MainForm.BeginInvoke(callBack, importResult, importedStrategy.TechnicalStrategyInfo);
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
                TcAppSharedMethods.MainForm.BeginInvoke(callBack, ImportFileDialogResult.InvalidFile, null);
            }
        }

        /// <summary>
        /// Order matters: conditional formats, then free columns. newIds then maps both kinds' file
        /// ids to saved ids before the strategy is updated. A repeated old id makes Dictionary.Add
        /// throw, and the catch below turns that into InvalidFile.
        /// </summary>
        private static ImportFileDialogResult SaveImportedTechnicalStrategyInfo(ImportedTechnicalStrategyInfo importedStrategy)
        {
            try
            {
                var newIds = new Dictionary<string, string>();
                if (importedStrategy.ConditionalFormats.Count > 0)
                {
                    //Save conditional formats
                    SaveConditionalFormats(importedStrategy.ConditionalFormats, newIds);
                }

                if (importedStrategy.FreeColumns.Count > 0)
                {
                    //Save Free Columns
                    var freeColsLoadResult = SaveFreeColumns(importedStrategy.FreeColumns, newIds);
                    // Conditional formats already added by this method stay in place. The strategy
                    // is not updated, and the free-column result (HasEmptyFreeColumn or
                    // ServerIssue) is returned unchanged.
                    if (freeColsLoadResult != ImportFileDialogResult.Success)
                    {
                        //The free column is not saved
                        return freeColsLoadResult;
                    }
                }

                // Receives newIds holding every dependency saved above, keyed by the ids used
                // inside the file.
                TechnicalStrategyService.Instance.UpdateTechnicalStartegy(importedStrategy.TechnicalStrategyInfo, newIds);

                return ImportFileDialogResult.Success;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
                return ImportFileDialogResult.InvalidFile;
            }
        }

        /// <summary>
        /// Exports <paramref name="technicalStrategy"/> to <paramref name="destinationFilePath"/> file
        /// </summary>
        /// <param name="technicalStrategy">The <see cref="TechnicalStrategyInfo"/> to export</param>
        /// <param name="destinationFilePath">destination path to save the exported <see cref="TechnicalStrategyInfo"/></param>
        public static void ExportTechnicalStrategy(TechnicalStrategyInfo technicalStrategy, string destinationFilePath)
        {
            var exportedTs = new ExportedTechnicalStrategyInfo(technicalStrategy);
            // The strategy's own id and those of the items it embeds are all renumbered, and its
            // formulas are rewritten to match; see PrepareFileIdsForExport.
            PrepareFileIdsForExport(exportedTs);

            var settingJson = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                NullValueHandling = NullValueHandling.Ignore,
                Formatting = Formatting.Indented
            };

            string fileContent = JsonConvert.SerializeObject(exportedTs, settingJson);
            WriteExportedFile(destinationFilePath, fileContent);
        }

        #endregion Technical Strategy

        #region Custom Column

        /// <summary>
        /// Delegate for importing custom column
        /// </summary>
        /// <param name="importResult">Status of ongoing import operation</param>
        /// <param name="customColumnInfo">Imported custom column</param>
        public delegate void DelegateImportCustomColumnCallBack(ImportFileDialogResult importResult, CustomColumnInfo customColumnInfo);

        private delegate void ImportCustomColumnHandler(string fileContent, DelegateImportCustomColumnCallBack callBack);

        /// <summary>
        /// Import process handling for <see cref="CustomColumnInfo"/>
        /// </summary>
        /// <param name="fileContent">In json format</param>
        /// <param name="callBack">Called once the import is completed, with the result of the import operation</param>
        /// <remarks>If it involves uploading free columns it may take some time. So the import is handled on a different thread</remarks>
        public static void ImportCustomColumn(string fileContent, DelegateImportCustomColumnCallBack callBack)
        {
            new ImportCustomColumnHandler(ImportCustomColumnOnNewThread).BeginInvoke(fileContent, callBack, null, null);
        }

        /// <summary>
        /// Same contract as the strategy worker: one callback on the main form's thread, with
        /// InvalidFile and null on failure.
        /// </summary>
        private static void ImportCustomColumnOnNewThread(string fileContent, DelegateImportCustomColumnCallBack callBack)
        {
            try
            {
                var temp = JsonConvert.DeserializeObject<ExportedCustomColumnInfo>(fileContent,
                    new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        TypeNameHandling = TypeNameHandling.Auto,
                        SerializationBinder = ImportTypeBinder
                    });

                var importedColumn = new ImportedCustomColumnInfo(temp);

                // A conversion without a CustomColumnInfo is reported as invalid before anything
                // is saved.
                if (importedColumn == null || importedColumn.CustomColumnInfo == null)
                {
                    TcAppSharedMethods.MainForm.BeginInvoke(callBack, ImportFileDialogResult.InvalidFile, null);
                    return;
                }

                var importResult = SaveImportedCustomColumnInfo(importedColumn);

                TcAppSharedMethods.MainForm.BeginInvoke(callBack, importResult, importedColumn.CustomColumnInfo);
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
                TcAppSharedMethods.MainForm.BeginInvoke(callBack, ImportFileDialogResult.InvalidFile, null);
            }
        }

        /// <summary>
        /// Saves conditional formats, free columns, financial columns and strategies in that order,
        /// then the custom column. Each step may read ids recorded by earlier ones.
        /// SaveFinancialColumns looks up conditional-format ids, and strategies receive the whole
        /// map. For example, a strategy saved under a new id is already in newIds when
        /// UpdateCustomColumn sees the column.
        /// </summary>
        private static ImportFileDialogResult SaveImportedCustomColumnInfo(ImportedCustomColumnInfo importedCustomColumn)
        {
            try
            {
                var newIds = new Dictionary<string, string>();
                if (importedCustomColumn.ConditionalFormats.Count > 0)
                {
                    //Save conditional formats
                    SaveConditionalFormats(importedCustomColumn.ConditionalFormats, newIds);
                }

                if (importedCustomColumn.FreeColumns.Count > 0)
                {
                    //Save Free Columns
                    var freeColsSaveResult = SaveFreeColumns(importedCustomColumn.FreeColumns, newIds);
                    // Items already added stay in place. The column is not updated, and the
                    // free-column failure is reported.
                    if (freeColsSaveResult != ImportFileDialogResult.Success)
                    {
                        //The free column is not saved
                        return freeColsSaveResult;
                    }
                }

                if (importedCustomColumn.FinancialColumns.Count > 0)
                {
                    // Must come after the conditional formats, because each financial column's
                    // ConditionalFormatId is looked up in newIds.
                    SaveFinancialColumns(importedCustomColumn.FinancialColumns, newIds);
                }

                if (importedCustomColumn.TechnicalStrategies.Count > 0)
                {
                    // Comes after financial columns and free columns so the strategies can be
                    // updated with their new ids.
                    SaveTechnicalStrategies(importedCustomColumn.TechnicalStrategies, newIds);
                }

                // By now newIds maps every dependency id in the file to the id it was saved under.
                CustomColumnService.Instance.UpdateCustomColumn(importedCustomColumn.CustomColumnInfo, newIds);

                return ImportFileDialogResult.Success;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
                return ImportFileDialogResult.InvalidFile;
            }
        }

        /// <summary>
        /// Exports <paramref name="customColumn"/> to <paramref name="destinationFilePath"/> file
        /// </summary>
        /// <param name="customColumn">The <see cref="CustomColumnInfo"/> to export</param>
        /// <param name="destinationFilePath">destination path to save the exported <see cref="CustomColumnInfo"/></param>
        public static void ExportCustomColumn(CustomColumnInfo customColumn, string destinationFilePath)
        {
            var exportedCC = new ExportedCustomColumnInfo(customColumn);
            PrepareFileIdsForExport(exportedCC);

            var settingJson = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                NullValueHandling = NullValueHandling.Ignore,
                Formatting = Formatting.Indented
            };

            string fileContent = JsonConvert.SerializeObject(exportedCC, settingJson);
            WriteExportedFile(destinationFilePath, fileContent);
        }

        #endregion Custom Column

        #region Custom Filter

        /// <summary>
        /// Delegate for importing custom filter
        /// </summary>
        /// <param name="importResult">Status of ongoing import operation</param>
        /// <param name="customFilterInfo">Imported custom filter</param>
        public delegate void DelegateImportCustomFilterCallBack(ImportFileDialogResult importResult, CustomFilterInfo customFilterInfo);

        private delegate void ImportCustomFilterHandler(string fileContent, DelegateImportCustomFilterCallBack callBack);

        /// <summary>
        /// Import process handling for <see cref="CustomFilterInfo"/>
        /// </summary>
        /// <param name="fileContent">In json format</param>
        /// <param name="callBack">Called once the import is completed, with the result of the import operation</param>
        /// <remarks>If it involves uploading free columns it may take some time. So the import is handled on a different thread</remarks>
        public static void ImportCustomFilter(string fileContent, DelegateImportCustomFilterCallBack callBack)
        {
            new ImportCustomFilterHandler(ImportCustomFilterOnNewThread).BeginInvoke(fileContent, callBack, null, null);
        }

        /// <summary>
        /// Same threading and callback contract as the other two asynchronous imports.
        /// </summary>
        private static void ImportCustomFilterOnNewThread(string fileContent, DelegateImportCustomFilterCallBack callBack)
        {
            try
            {
                var temp = JsonConvert.DeserializeObject<ExportedCustomFilterInfo>(fileContent,
                    new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        TypeNameHandling = TypeNameHandling.Auto,
                        SerializationBinder = ImportTypeBinder
                    });

                var importedFilter = new ImportedCustomFilterInfo(temp);

                // A conversion with no CustomFilterInfo is treated as an invalid file.
                if (importedFilter == null || importedFilter.CustomFilterInfo == null)
                {
                    TcAppSharedMethods.MainForm.BeginInvoke(callBack, ImportFileDialogResult.InvalidFile, null);
                    return;
                }

                var importResult = SaveImportedCustomFilterInfo(importedFilter);
                TcAppSharedMethods.MainForm.BeginInvoke(callBack, importResult, importedFilter.CustomFilterInfo);
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
                TcAppSharedMethods.MainForm.BeginInvoke(callBack, ImportFileDialogResult.InvalidFile, null);
            }
        }

        /// <summary>
        /// Runs the full chain: conditional formats, free columns, financial columns, strategies,
        /// custom columns, then the filter. Custom columns come last among the dependencies because
        /// their update receives the map that already holds strategy and financial-column ids.
        /// </summary>
        private static ImportFileDialogResult SaveImportedCustomFilterInfo(ImportedCustomFilterInfo importedFilter)
        {
            try
            {
                var newIds = new Dictionary<string, string>();
                if (importedFilter.ConditionalFormats.Count > 0)
                {
                    //Save conditional formats
                    SaveConditionalFormats(importedFilter.ConditionalFormats, newIds);
                }

                if (importedFilter.FreeColumns.Count > 0)
                {
                    //Save Free Columns
                    var freeColsFileLoadOperationResult = SaveFreeColumns(importedFilter.FreeColumns, newIds);
                    if (freeColsFileLoadOperationResult != ImportFileDialogResult.Success)
                    {
                        //The free column is not saved
                        return freeColsFileLoadOperationResult;
                    }
                }

                if (importedFilter.FinancialColumns.Count > 0)
                {
                    SaveFinancialColumns(importedFilter.FinancialColumns, newIds);
                }

                if (importedFilter.TechnicalStrategies.Count > 0)
                {
                    SaveTechnicalStrategies(importedFilter.TechnicalStrategies, newIds);
                }

                if (importedFilter.CustomColumns.Count > 0)
                {
                    // Each custom column is updated with newIds before it is stored, and its own
                    // old-to-new pair is then added for the filter update.
                    SaveCustomColumns(importedFilter.CustomColumns, newIds);
                }

                // The filter's equation is updated with newIds, which by now includes every saved
                // dependency.
                MarketWatchFilterService.Instance.UpdateFilterEquation(importedFilter.CustomFilterInfo, newIds);

                return ImportFileDialogResult.Success;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
                return ImportFileDialogResult.InvalidFile;
            }
        }

        /// <summary>
        /// Exports <paramref name="customFilter"/> to <paramref name="destinationFilePath"/> file
        /// </summary>
        /// <param name="customFilter">The <see cref="CustomFilterInfo"/> to export</param>
        /// <param name="destinationFilePath">destination path to save the exported <see cref="CustomFilterInfo"/></param>
        public static void ExportCustomFilter(CustomFilterInfo customFilter, string destinationFilePath)
        {
            var exportedFilter = new ExportedCustomFilterInfo(customFilter);
            PrepareFileIdsForExport(exportedFilter);

            var settingJson = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                NullValueHandling = NullValueHandling.Ignore,
                Formatting = Formatting.Indented
            };

            string fileContent = JsonConvert.SerializeObject(exportedFilter, settingJson);
            WriteExportedFile(destinationFilePath, fileContent);
        }

        #endregion Custom Filter

        #region Helper

        #region Sharing Methods

        /// <summary>
        /// Records each format's file id against its saved id. A format id repeated in the list
        /// makes Add throw ArgumentException.
        /// </summary>
        private static void SaveConditionalFormats(List<ConditionalFormattingInfo> conditionFormats, Dictionary<string, string> newIds)
        {
            foreach (var conditionFormat in conditionFormats)
            {
                newIds.Add(conditionFormat.ID, SaveConditionalFormat(conditionFormat));
            }
        }

        /// <summary>
        /// Changes the passed object in place: new ID first, then a unique name built with that ID,
        /// then the add. The add's out value is discarded, and the new ID is returned.
        /// </summary>
        private static string SaveConditionalFormat(ConditionalFormattingInfo conditionFormat)
        {
            conditionFormat.ID = ConditionalFormattingService.Instance.GetNewID();
            conditionFormat.Name = ConditionalFormattingService.Instance.InsureUniqueName(conditionFormat.Name, conditionFormat.ID);

            ConditionalFormattingService.Instance.AddConditionalFormat(conditionFormat.ID, conditionFormat, out var _);
            return conditionFormat.ID;
        }

        /// <summary>
        /// For each column: keep the file id, assign a new id and unique caption, add the column,
        /// then remap its conditional-format reference on the same object. The newIds indexer
        /// throws KeyNotFoundException if that format was not saved earlier in this import.
        /// </summary>
        private static void SaveFinancialColumns(List<FinancialColumnInfo> financialColumns, Dictionary<string, string> newIds)
        {
            foreach (var financialColumn in financialColumns)
            {
                var oldId = financialColumn.Id;
                financialColumn.Id = FinancialColumnService.Instance.GetNewID();
                financialColumn.Caption = FinancialColumnService.Instance.InsureUniqueName(financialColumn.Caption, financialColumn.Id);
                FinancialColumnService.Instance.AddFinancialColumn(financialColumn.Id, financialColumn, out var _);
                if (!string.IsNullOrEmpty(financialColumn.ConditionalFormatId))
                {
                    financialColumn.ConditionalFormatId = newIds[financialColumn.ConditionalFormatId];
                }

                // Recorded after saving so later strategies, custom columns or the filter can find
                // this column's new id.
                newIds.Add(oldId, financialColumn.Id);
            }
        }

        /// <summary>
        /// CanSaveExtractedFreeColumns may remove fields from the columns, so it runs before
        /// anything is saved. Any exception here, including a duplicate id in newIds.Add, becomes
        /// ServerIssue rather than InvalidFile.
        /// </summary>
        private static ImportFileDialogResult SaveFreeColumns(List<FreeColumnInfo> freeColumns, Dictionary<string, string> newIds)
        {
            try
            {
                if (!CanSaveExtractedFreeColumns(freeColumns))
                {
                    return ImportFileDialogResult.HasEmptyFreeColumn;
                }

                // Passes freeColumns.CloneJson() rather than the list itself. The Ids of
                // freeColumns are read afterwards as the newIds keys. A false return means
                // ServerIssue.
                if (!FreeColumnsService.Instance.TrySaveFreeColumnsInThisThread(freeColumns.CloneJson(), out var savedFreeColumns))
                {
                    return ImportFileDialogResult.ServerIssue;
                }

                // Pairs original and saved columns by position: newIds[freeColumns[0].Id] =
                // savedFreeColumns[0].Id, and so on. This relies on the saved list keeping the
                // same order and at least the same length.
                for (int i = 0; i < freeColumns.Count; ++i)
                {
                    newIds.Add(freeColumns[i].Id, savedFreeColumns[i].Id);
                }

                return ImportFileDialogResult.Success;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
                return ImportFileDialogResult.ServerIssue;
            }
        }

        /// <summary>
        /// For each distinct symbol with no company info in MarketsInfoService, removes that
        /// symbol's field from every column. It returns false as soon as a visited column has no
        /// fields left, leaving later columns unvisited. Example: fields {S1, S2} with S1 unknown
        /// become {S2} and the method returns true. Fields {S1} alone become empty and the method
        /// returns false. A column that started empty also causes false, but only when some unknown
        /// symbol exists.
        /// </summary>
        private static bool CanSaveExtractedFreeColumns(List<FreeColumnInfo> freeColumns)
        {
            foreach (var symbol in FreeColumnsService.Instance.GetFreeColumnsUniqueSymbols(freeColumns))
            {
                if (MarketsInfoService.Instance.GetCompanyInfoById(symbol) == null)
                {
                    foreach (var freeColumn in freeColumns)
                    {
                        if (freeColumn.Fields.ContainsKey(symbol))
                        {
                            freeColumn.Fields.Remove(symbol);
                        }

                        if (freeColumn.Fields.Count == 0)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        #endregion Sharing Methods

        #region Technical Strategy

        /// <summary>
        /// Each strategy is updated with newIds before AddTechnicalStrategy. Its own mapping is
        /// added only afterwards, so a later strategy in the list sees earlier ones in newIds but
        /// not the other way round.
        /// </summary>
        private static void SaveTechnicalStrategies(List<TechnicalStrategyInfo> technicalStrategies, Dictionary<string, string> newIds)
        {
            foreach (var technicalStrategy in technicalStrategies)
            {
                var oldId = technicalStrategy.Id;
                technicalStrategy.Id = TechnicalStrategyService.Instance.GetStrategy_NewID();
                technicalStrategy.Caption = TechnicalStrategyService.Instance.InsureUniqueName(technicalStrategy.Caption, technicalStrategy.Id);

                TechnicalStrategyService.Instance.UpdateTechnicalStartegy(technicalStrategy, newIds);
                TechnicalStrategyService.Instance.AddTechnicalStrategy(technicalStrategy.Id, technicalStrategy, out var _);

                newIds.Add(oldId, technicalStrategy.Id);
            }
        }

        #endregion Technical Strategy

        #region Custom Column

        /// <summary>
        /// Same pattern as strategies: new id, unique caption, update with the current newIds, add,
        /// then record the old-to-new pair for later columns and the filter.
        /// </summary>
        private static void SaveCustomColumns(List<CustomColumnInfo> customColumns, Dictionary<string, string> newIds)
        {
            foreach (var customColumn in customColumns)
            {
                var oldId = customColumn.Id;
                customColumn.Id = CustomColumnService.Instance.GetCustomColumn_NewID();
                customColumn.Caption = CustomColumnService.Instance.InsureUniqueName(customColumn.Caption, customColumn.Id);
                CustomColumnService.Instance.UpdateCustomColumn(customColumn, newIds);
                CustomColumnService.Instance.AddCustomColumn(customColumn.Id, customColumn, out var _);

                newIds.Add(oldId, customColumn.Id);
            }
        }

        #endregion Custom Column

        #region Export

        /// <summary>
        /// Single-item export, with a fresh map so every type's numbering starts at 0.
        /// </summary>
        private static void PrepareFileIdsForExport(ExportedFileInfo fileInfo)
        {
            PrepareFileIdsForExport(new Dictionary<ExportedFileType, Dictionary<string, string>>(), fileInfo);
        }

        /// <summary>
        /// All free columns share oldToNewIdsByFileType, so ids are unique across the whole
        /// exported file.
        /// </summary>
        private static void PrepareExportedFreeColumns(ExportedFreeColumnsInfo exportedFreeColumns)
        {
            var oldToNewIdsByFileType = new Dictionary<ExportedFileType, Dictionary<string, string>>();
            foreach (var exportedFreeColumn in exportedFreeColumns.ExportedFreeColumns)
            {
                PrepareFileIdsForExport(oldToNewIdsByFileType, exportedFreeColumn);
            }
        }

        /// <summary>
        /// Renumbers recursively, all with the same map: this item's own ID, then each nested
        /// exported file, then the embedded conditional format, and finally this item's formulas.
        /// Nested files are handled before the switch, so their mappings exist when this item's
        /// formula is rewritten.
        /// </summary>
        private static void PrepareFileIdsForExport(Dictionary<ExportedFileType, Dictionary<string, string>> oldToNewIdsByFileType, ExportedFileInfo fileInfo)
        {
            fileInfo.ID = CreateAndStoreNewId(oldToNewIdsByFileType, fileInfo.FileType, fileInfo.ID);
            var fileType = fileInfo.GetType();
            // The property name comes from the helper call. A type without that property gets null
            // back and skips this step. A present value is cast to List<ExportedFileInfo>, and
            // each entry goes through this same method.
            PropertyInfo exportedFilesProp = fileType.GetProperty(MtlBaseImporter.MetaDataFactory.atE37PF(""));
            if (exportedFilesProp != null)
            {
                foreach (var propertyInfo in (List<ExportedFileInfo>)exportedFilesProp.GetValue(fileInfo))
                {
                    PrepareFileIdsForExport(oldToNewIdsByFileType, propertyInfo);
                }
            }

            // A second property is looked up the same way. When present, its value is read as the
            // embedded conditional format.
            PropertyInfo exportedConditionalFormatProp = fileType.GetProperty(MtlBaseImporter.MetaDataFactory.atE37PF(""));
            if (exportedConditionalFormatProp != null)
            {
                var exportedCondition = (ExportedConditionalFormattingInfo)exportedConditionalFormatProp.GetValue(fileInfo);
                // A null conditional format is allowed and keeps no id mapping. A non-null one is
                // numbered under the ConditionalFormat type whatever this item's own type is.
                if (exportedCondition != null)
                {
                    exportedCondition.ID = CreateAndStoreNewId(oldToNewIdsByFileType, ExportedFileType.ConditionalFormat, exportedCondition.ID);
                }

                // Writes the value back to the property, including when it is null.
                exportedConditionalFormatProp.SetValue(fileInfo, exportedCondition);
            }

            //Replace file ids with those new id set in above operation in there corresponding equations
            switch (fileInfo.FileType)
            {
                case ExportedFileType.TS:
                    //Replace equation ids from previously created Ids
                    var ts = (ExportedTechnicalStrategyInfo)fileInfo;
                    foreach (var type in oldToNewIdsByFileType.Keys)
                    {
                        var idMap = oldToNewIdsByFileType[type];
                        foreach (var oldId in idMap.Keys)
                        {
                            // Presence is checked in StrategyEquation only, and OriginalFormula is
                            // replaced under that same condition.
                            if (ts.StrategyEquation.Contains(oldId))
                            {
                                ts.OriginalFormula = ts.OriginalFormula.Replace(oldId, idMap[oldId]);
                                ts.StrategyEquation = ts.StrategyEquation.Replace(oldId, idMap[oldId]);
                            }
                        }
                    }

                    break;

                case ExportedFileType.CC:
                    //Replace equation ids from previously created Ids
                    var cc = (ExportedCustomColumnInfo)fileInfo;
                    foreach (var type in oldToNewIdsByFileType.Keys)
                    {
                        var idMap = oldToNewIdsByFileType[type];
                        foreach (var oldId in idMap.Keys)
                        {
                            // Presence is checked in CustomColumnFormula only, and the original
                            // formula is replaced under the same condition.
                            if (cc.CustomColumnFormula.Contains(oldId))
                            {
                                cc.CustomColumnFormula = cc.CustomColumnFormula.Replace(oldId, idMap[oldId]);
                                cc.CustomColumnOriginalFormula = cc.CustomColumnOriginalFormula.Replace(oldId, idMap[oldId]);
                            }
                        }
                    }

                    break;

                case ExportedFileType.Filter:
                    //Replace equation ids from previously created Ids
                    var cf = (ExportedCustomFilterInfo)fileInfo;
                    foreach (var type in oldToNewIdsByFileType.Keys)
                    {
                        var idMap = oldToNewIdsByFileType[type];
                        foreach (var oldId in idMap.Keys)
                        {
                            // A filter has a single formula to rewrite.
                            if (cf.ConditionFormula.Contains(oldId))
                            {
                                cf.ConditionFormula = cf.ConditionFormula.Replace(oldId, idMap[oldId]);
                            }
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Gets or creates the map for this file type and returns the file id for oldId. An old id
        /// already in the map keeps its stored id, so two references to the same item share one
        /// file id. A null oldId makes the Dictionary calls throw ArgumentNullException.
        /// </summary>
        private static string CreateAndStoreNewId(Dictionary<ExportedFileType, Dictionary<string, string>> oldToNewIdsByFileType, ExportedFileType exportedFileType, string oldId)
        {
            if (!oldToNewIdsByFileType.ContainsKey(exportedFileType))
            {
                oldToNewIdsByFileType.Add(exportedFileType, new Dictionary<string, string>());
            }

            var idMap = oldToNewIdsByFileType[exportedFileType];

            if (!idMap.ContainsKey(oldId))
            {
                // The format string comes from the helper call. Its arguments are the file type's
                // string form and idMap.Count read before the Add, so the distinct ids of each
                // type get indexes 0, 1, 2 in first-seen order.
                idMap.Add(oldId, string.Format(MtlNopSte.MetaDataFactory.GG0xRbmN4(-1119431248 >> 7 ^ 975511540), ConversionUtils.ToString(exportedFileType), idMap.Count));
            }
            return idMap[oldId];
        }

        private static void WriteExportedFile(string fileDestination, string fileContent)
        {
            // FileInfo is used only to get DirectoryName. Directory.CreateDirectory also creates
            // any missing parent folders.
            var directoryInfo = new System.IO.FileInfo(fileDestination);
            if (!System.IO.Directory.Exists(directoryInfo.DirectoryName))
            {
                System.IO.Directory.CreateDirectory(directoryInfo.DirectoryName);
            }
            // Written only after the directory exists, so a path into a new folder does not fail.
            FileUtils.WriteAllTextAndBlockTillFinished(fileDestination, fileContent);
        }

        #endregion Export

        #endregion Helper
    }
}
