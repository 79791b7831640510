/*
 * Serves as the base for importers that turn exported records back into their in-app info objects.
 * HandleFileComponents walks an exported file's dependencies depth-first. For each file it visits,
 * it looks at the dependent variables and then the conditional format, and passes each one not yet
 * seen to the HandleFileDependency hook, which does nothing in the base class. The Import helpers
 * each copy one exported record into a new info object and keep an embedded conditional format
 * only as its ID, so the format itself has to be imported separately, for instance through that
 * walk. The only shared state is the ID set the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;

namespace TickerChartLive.Services.ImportExport
{
    public abstract class ImportedFileInfo
    {
        /// <summary>
        /// The set is shared across the whole recursion and keeps nested and repeated dependencies
        /// from being handled twice; an id is added before recursing, so a cycle ends rather than
        /// looping. Properties are found by name through reflection, so renaming
        /// DependentVariables or ConditionalFormat on an exported type silently stops its
        /// dependencies from importing.
        /// </summary>
        protected void HandleFileComponents(HashSet<string> handledComponontsIds, ExportedFileInfo fileInfo)
        {
            // GetProperty returns null when the runtime type has no public property by this name;
            // the loop is then skipped and only the conditional format is checked.
            var p = fileInfo.GetType().GetProperty("DependentVariables");
            if (p != null)
            {
                // The cast requires the property to hold a List<ExportedFileInfo>: any other type
                // throws InvalidCastException, and a null list throws when foreach enumerates it.
                foreach (ExportedFileInfo component in (List<ExportedFileInfo>)p.GetValue(fileInfo))
                {
                    if (!handledComponontsIds.Contains(component.ID))
                    {
                        handledComponontsIds.Add(component.ID);
                        HandleFileDependency(component);
                        // Recursing before the next sibling gives a pre-order walk: if root A
                        // depends on B and B depends on C, the hook sees B, C, C's format, B's
                        // format, then A's format.
                        HandleFileComponents(handledComponontsIds, component);
                    }
                }
            }
            // Runs for every visited file after its dependencies, so the root's own format comes
            // last; the root file itself is never added to the set or passed to the hook.
            HandleConditionalFormat(handledComponontsIds, fileInfo);
        }

        /// <summary>
        /// Called once per distinct ID for dependent variables and conditional formats alike, so an
        /// override has to check the runtime type to tell them apart.
        /// </summary>
        protected virtual void HandleFileDependency(ExportedFileInfo curFile)
        {
        }

        private void HandleConditionalFormat(HashSet<string> components, ExportedFileInfo fileInfo)
        {
            var p = fileInfo.GetType().GetProperty("ConditionalFormat");
            if (p == null)
                return;

            // The cast requires the property's value to be an ExportedConditionalFormattingInfo or
            // null; any other type throws InvalidCastException.
            var cf = (ExportedConditionalFormattingInfo)p.GetValue(fileInfo);
            // Formats share the ID set with dependent variables, so a format used by several
            // columns is handed to the hook only once.
            if (cf == null || components.Contains(cf.ID))
                return;

            components.Add(cf.ID);
            HandleFileDependency(cf);
        }

        protected ConditionalFormattingInfo ImportConditionalFormattingInfo(ExportedConditionalFormattingInfo exportedFormat)
        {
            ConditionalFormattingInfo cf = new ConditionalFormattingInfo();
            cf.ID = exportedFormat.ID;
            cf.Name = exportedFormat.Name;
            cf.ConditionalFormats = exportedFormat.ConditionalFormats;
            return cf;
        }

        protected FinancialColumnInfo ImportFinancialColumn(ExportedFinancialColumnInfo exportedFinancialColumnInfo)
        {
            var fc = new FinancialColumnInfo();
            fc.Id = exportedFinancialColumnInfo.ID;
            fc.Caption = exportedFinancialColumnInfo.Caption;
            fc.OriginalFormula = exportedFinancialColumnInfo.OriginalFormula;
            fc.Equation = exportedFinancialColumnInfo.Equation;
            // Only the ID is kept; a null format leaves ConditionalFormatId at its default value.
            if (exportedFinancialColumnInfo.ConditionalFormat != null)
                fc.ConditionalFormatId = exportedFinancialColumnInfo.ConditionalFormat.ID;
            return fc;
        }

        protected FreeColumnInfo ImportFreeColumn(ExportedFreeColumnInfo exportedFreeColumn)
        {
            FreeColumnInfo fci = new FreeColumnInfo();
            fci.Id = exportedFreeColumn.ID;
            fci.Caption = exportedFreeColumn.Caption;
            fci.Fields = new Dictionary<string, FreeColumnFieldInfo>();
            // The indexer overwrites rather than throws, so with two fields for the same CompanyID
            // the later one is kept; a null CompanyID throws ArgumentNullException.
            foreach (FreeColumnFieldInfo fieldInfo in exportedFreeColumn.Fields)
                fci.Fields[fieldInfo.CompanyID] = fieldInfo;
            fci.IsNumeric = exportedFreeColumn.IsNumeric;
            if (exportedFreeColumn.ConditionalFormat != null)
                fci.ConditionalFormatId = exportedFreeColumn.ConditionalFormat.ID;
            return fci;
        }

        protected TechnicalStrategyInfo ImportTechnicalStrategyInfo(ExportedTechnicalStrategyInfo exportedTechnicalStrategyInfo)
        {
            var ts = new TechnicalStrategyInfo();
            ts.Id = exportedTechnicalStrategyInfo.ID;
            ts.Caption = exportedTechnicalStrategyInfo.Caption;
            ts.StrategyInterval = exportedTechnicalStrategyInfo.StrategyInterval;
            ts.OriginalFormula = exportedTechnicalStrategyInfo.OriginalFormula;
            ts.StrategyEquation = exportedTechnicalStrategyInfo.StrategyEquation;
            ts.Note = exportedTechnicalStrategyInfo.Note;
            if (exportedTechnicalStrategyInfo.ConditionalFormat != null)
                ts.ConditionalFormatId = exportedTechnicalStrategyInfo.ConditionalFormat.ID;
            return ts;
        }

        protected CustomColumnInfo ImportCustomColumn(ExportedCustomColumnInfo exportedCustomColumnInfo)
        {
            CustomColumnInfo cci = new CustomColumnInfo();
            cci.Id = exportedCustomColumnInfo.ID;
            cci.Caption = exportedCustomColumnInfo.Caption;
            cci.CustomColumnOriginalFormula = exportedCustomColumnInfo.CustomColumnOriginalFormula;
            cci.CustomColumnFormula = exportedCustomColumnInfo.CustomColumnFormula;
            if (exportedCustomColumnInfo.ConditionalFormat != null)
                cci.ConditionalFormatId = exportedCustomColumnInfo.ConditionalFormat.ID;
            return cci;
        }
    }
}
