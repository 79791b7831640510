using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.Free_Columns;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.FreeColumns;
using TickerChartInd.FormulaCreator;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Views.Controls.CustomColumn;
using Xunit;

namespace TickerChart.Tests
{
    // The user's columns and the indicator builder, through the program's services and dialogs.
    public class UserColumnsTests
    {
        static T Await<T>(Action<Action<T>> call) => WatchlistsFiltersCompanyTests.Await(call);

        // A free column is uploaded, renamed and deleted as the free column dialog does it, on the
        // stand-in, which keeps it for the user; one without a caption is refused.
        [Fact]
        public void AFreeColumnIsSavedUpdatedAndDeletedOnTheServer()
        {
            StandIn.SignIn();
            FreeColumnsService service = FreeColumnsService.Instance;
            service.Init();
            var column = new FreeColumnInfo { Caption = "Target", IsNumeric = true, Fields = new Dictionary<string, FreeColumnFieldInfo> { { "2", new FreeColumnFieldInfo { CompanyID = "2", Value = "41.5" } } } };
            LoaderResponse<string> saved = Await<LoaderResponse<string>>(back => service.SaveFreeColumn(column, (state, r) => back(r), null));
            Assert.True(saved.IsSuccess);
            Assert.Same(column, service.GetFreeColumnInfo(saved.Data));

            column.Caption = "Target 2";
            Assert.True(Await<LoaderResponse<bool>>(back => service.UpdateFreeColumn(column, (state, r) => back(r), null)).IsSuccess);
            FreeColumnInfo onServer = new FreeColumnsLoader().GetFreeColumns().Data.Single(c => c.Id == saved.Data);
            Assert.Equal("Target 2", onServer.Caption);
            Assert.True(onServer.IsNumeric);
            Assert.Equal("41.5", onServer.Fields["2"].Value);

            Assert.True(Await<LoaderResponse<bool>>(back => service.DeleteFreeColumn(saved.Data, r => back(r))).IsSuccess);
            Assert.Null(service.GetFreeColumnInfo(saved.Data));
            Assert.DoesNotContain(new FreeColumnsLoader().GetFreeColumns().Data, c => c.Id == saved.Data);
            Assert.False(new FreeColumnsLoader().SaveFreeColumn(new FreeColumnInfo { Caption = "", Fields = new Dictionary<string, FreeColumnFieldInfo>() }).IsSuccess);
        }

        const System.Reflection.BindingFlags Internal = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;

        // As the program's start does (MDI) before the formulas' columns are looked up (the indicators' catalogue loads once).
        static void SignInWithColumns()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
            StandIn.SignIn();
            TickerChartLive.Services.CurrentSubscriptions.CurrentSubscriptionsService.Instance.Init();
            if (AvailableTechnicalIndicators.Instance.GetSeriesInfo("MA") == null)
                AvailableTechnicalIndicators.Instance.Init();
            AvailableTechnicalFunctions.Instance.Init();
            CustomColumnService.Instance.Init();
            TechnicalStrategyService.Instance.Init();
            TickerChartLive.Services.ConditionalFormatting.ConditionalFormattingService.Instance.Init();
            FreeColumnsService.Instance.Init();
            TickerChartLive.Services.FinancialColumn.FinancialColumnService.Instance.Init();
        }

        // A custom column typed in the custom column dialog's editor passes the dialog's check and is
        // kept (its values come from the live stream); a formula with a mistake is refused by the check.
        // The editor takes the market watch's quote values as its fields (it knew none, so every
        // typed field was refused as an unknown name).
        [Fact]
        public void ACustomColumnTypedInTheEditorIsCheckedAndSaved()
        {
            SignInWithColumns();
            var editor = new NewCustomColumnControl();
            string id = Guid.NewGuid().ToString(), name = null, raw = null, formula = null, format = null;
            // A caption of its own: a column of the same caption kept by an earlier run is refused.
            ((FenvoVo.CustomControls.CustomTextBox)typeof(NewCustomColumnControl).GetField("txtEquationName", Internal).GetValue(editor)).Text = "Double last " + id;
            ((TickerChartLive.Views.Controls.WrappedControls.CustomEquationAndOperationsControl)typeof(NewCustomColumnControl).GetField("customEquationAndOperationsCustomColumnControl", Internal).GetValue(editor)).FormulaText = "Last * 2 + NetChange";
            Assert.True(CustomColumnService.Instance.CanSave(editor, id, ref name, ref raw, ref formula, ref format));
            CustomColumnService.Instance.UpdateCustomColumn(id, name, format, raw, formula);

            CustomColumnInfo column = CustomColumnService.Instance.GetCustomColumnInfo(id);
            Assert.Equal("Double last " + id, column.Caption);
            Assert.Equal(new[] { "last", "netchange" }, column.Variables.OrderBy(v => v));
            Assert.True(CustomColumn_CodeEditorService.Instance.IsValidField("Last") && CustomColumn_CodeEditorService.Instance.IsValidField("NetChange"));
            Assert.False(CustomColumnService.Instance.IsValidFormula(FormulaUtilities.FormatFormula("Last * (2", false)));

            // Its value follows its fields: a field that goes missing empties it (NO_VALUE), not the
            // last value.
            var snapshot = new System.Collections.Concurrent.ConcurrentDictionary<string, FieldInfo>();
            snapshot["last"] = new FieldInfo(FieldType.Double, "last", "10");
            snapshot["netchange"] = new FieldInfo(FieldType.Double, "netchange", "1");
            Assert.Equal(21, CustomColumnService.Instance.GetCustomColumnCalculatedField(id, column, snapshot, null).DoubleValue);
            snapshot["last"] = new FieldInfo(FieldType.String, "last", FieldInfo.NO_VALUE);
            Assert.Equal(FieldInfo.NO_VALUE, CustomColumnService.Instance.GetCustomColumnCalculatedField(id, column, snapshot, null).OriginalValue);
        }

        // A function keyword clicked in the custom column editor that the functions' catalogue
        // does not know opens nothing (the click threw).
        [Fact]
        public void AnUnknownFunctionClickedInTheCustomColumnEditorOpensNothing()
        {
            SignInWithColumns();
            var editor = new NewCustomColumnControl();
            object control = Field<object>(editor, "customEquationAndOperationsCustomColumnControl");
            control.GetType().GetMethod("ClickableClick", Internal).Invoke(control, new object[] { new ChartControl4.FormulaBuilder.ClickableEventArgs("NoSuchFunction(1)", 0, "rTICKER_CUSTOM_COLUMN", false), null });
        }

        // The technical strategy dialog's indicator, picked without its source (as a strategy's
        // field is: the strategy names its own source), is a valid server formula; a strategy on it
        // passes the dialog's check and is kept; a formula with a mistake is refused.
        [Fact]
        public void ATechnicalStrategyOnAnIndicatorIsCheckedAndSaved()
        {
            SignInWithColumns();
            IndicatorSeries average = AvailableTechnicalIndicators.Instance.CreateIndicatorFromText("MA_CLOSE_14");
            string field = average.GetFormulaString(true);
            Assert.Equal("MA_14", field);
            Assert.True(AvailableTechnicalIndicators.Instance.IsValidServerIndicatorFormat(field));
            // MACD with its own defaults (fast 12 below slow 26) is a valid field too.
            Assert.True(AvailableTechnicalIndicators.Instance.IsValidServerIndicatorFormat("MACD_12_26_9"));
            // Parabolic SAR with its own defaults (step 0.02, maximum 0.2) is a valid field too.
            Assert.True(AvailableTechnicalIndicators.Instance.IsValidServerIndicatorFormat(AvailableTechnicalIndicators.Instance.CreateIndicatorFromText("SAR").GetFormulaString(true)));

            var strategy = new TechnicalStrategyInfo { Id = TechnicalStrategyService.Instance.GetStrategy_NewID(), Caption = "Above average", OriginalFormula = field + " > 10", StrategyInterval = TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneDay };
            strategy.StrategyEquation = FormulaUtilities.ConvertFormulaToServerFormat(strategy.OriginalFormula);
            Assert.True(FormulaUtilities.IsValidFormula(strategy.StrategyEquation), strategy.StrategyEquation);
            bool isNew = false, isUpdated = false;
            TechnicalStrategyService.Instance.SaveTechnicalStrategy(strategy.Id, strategy, ref isNew, ref isUpdated);
            Assert.True(isNew);
            Assert.True(TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(strategy.Id));
            Assert.False(FormulaUtilities.IsValidFormula(FormulaUtilities.ConvertFormulaToServerFormat(field + " > (10")));
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Internal).GetValue(owner);
        }

        static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, Internal).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        // Shows a column dialog as the Tools menu does. Every 100 ms the forms the program shows are
        // driven: the add flow's "new" is chosen and the next of `names` typed, and `step` is handed
        // its count when the dialog is on top.
        static int refusals;

        static void ShowDriven(Form dialog, Queue<string> names, Action<int> step)
        {
            int steps = 0;
            // A step may show a modal box, which is driven while the step waits on it.
            bool busy = false, stepping = false;
            Exception failure = null;
            // Once the dialog's own Shown handler (its add flow when it has no column) is done.
            bool shown = false;
            dialog.Shown += (s, e) => shown = true;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form top = Application.OpenForms.Cast<Form>().Last(f => f.Visible);
                    // Run after this tick returns (a click may show a modal form, which the timer
                    // must keep driving), one at a time.
                    if (busy)
                        return;
                    Action act = null;
                    if (top is TickerChartLive.Views.Dialogs.AddingObjectWays.ChooseAddingWayDialog)
                        act = () => Click(top, "BtnAddNewObject_Click");
                    else if (top is TickerChartLive.Views.Dailogs.NameValidator.CreateNewNameDialog)
                        act = () =>
                        {
                            Field<FenvoVo.CustomControls.CustomTextBox>(top, "txtNewName").Text = names.Dequeue();
                            Click(top, "btnOk_Click");
                        };
                    else if (top is TickerChartLive.Views.Dialogs.FreeColumns.CreateNewFreeColumnDialog)
                        act = () =>
                        {
                            Field<FenvoVo.CustomControls.CustomTextBox>(top, "_txtColumnName").Text = names.Dequeue();
                            Click(top, "BtnOk_Click");
                        };
                    else if (top is FenvoVo.Forms.MessageBox.MessageBoxDialog)
                        act = () => { refusals++; top.Close(); };
                    else if (top == dialog && shown && !stepping)
                        act = () => { stepping = true; try { step(steps++); } finally { stepping = false; } };
                    if (act == null)
                        return;
                    busy = true;
                    dialog.BeginInvoke((Action)(() =>
                    {
                        busy = false;
                        try { act(); }
                        catch (Exception ex) { failure = ex; dialog.Close(); }
                    }));
                };
                timer.Start();
                dialog.ShowDialog();
            }
            if (failure != null)
                throw new Exception("step " + steps, failure);
        }

        // The free column dialog (Tools menu) lists the market's companies in its values grid (its
        // "all sectors" item named no sector, so every row stayed hidden and nothing could be typed):
        // values typed for two of them pass the dialog's check and are uploaded with the column.
        [Fact]
        public void TheFreeColumnDialogUploadsValuesTypedForTwoCompanies()
        {
            SignInWithColumns();
            WatchlistsFiltersCompanyTests.SignIn();
            Assert.True(TickerChartLive.Services.Watchlist.WatchlistsService.Instance.GetPredefinedWatchlistsOnThisThread().IsSuccess);
            var dialog = new TickerChartLive.Views.Dialogs.FreeColumns.FreeColumnDialog { IsNewColumnsAdded = true };
            FreeColumnInfo column = null;
            ShowDriven(dialog, new Queue<string>(new[] { "Target " + Guid.NewGuid().ToString("N").Substring(0, 6) }), step =>
            {
                var editor = Field<TickerChartLive.Views.Controls.FreeColumns.NewFreeColumnControl>(dialog, "CtrlFreeColumn");
                var grid = Field<FenvoVo.CustomControls.CustomGridControl.CustomGrid>(editor, "GridFreeColumnFields");
                var shown = grid.Rows.Cast<EvteRio.Windows.iGridLib.iGRow>().Where(r => r.Visible).Take(2).ToList();
                Assert.Equal(2, shown.Count);
                foreach (var row in shown)
                {
                    grid.CurCell = row.Cells["FreeColumnPercentCol"];
                    grid.RequestEditCurCell();
                    grid.TextBox.Text = "12.5";
                    grid.CommitEditCurCell();
                }
                Assert.True(editor.TrySaveFreeColumn(FreeColumnsService.Instance.UnsavedIDSymbol, out column));
                dialog.Close();
            });
            LoaderResponse<string> saved = Await<LoaderResponse<string>>(back => FreeColumnsService.Instance.SaveFreeColumn(column, (state, r) => back(r), null));
            Assert.True(saved.IsSuccess);
            Assert.Equal(2, new FreeColumnsLoader().GetFreeColumns().Data.Single(c => c.Id == saved.Data).Fields.Count);
        }

        // The financial column dialog asked to add a column (as the market watch's "add new financial
        // column" opens it) opens its add flow: "new" and a name make a new column in its list (the
        // choice was read as the file import).
        [Fact]
        public void TheFinancialColumnDialogMakesANewColumn()
        {
            SignInWithColumns();
            var dialog = new TickerChartLive.Views.Dialogs.FinancialColumn.FinancialColumnDialog { AddNewColumn = true };
            ShowDriven(dialog, new Queue<string>(new[] { "Doubled last" }), step =>
            {
                Assert.Equal("Doubled last", Field<FenvoVo.CustomControls.CustomListBox>(dialog, "lstColumns").SelectedItem.Text);
                Assert.StartsWith("Live_FCI_", Field<string>(dialog, "selectedId"));
                dialog.Close();
            });
        }

        // A custom column built on a financial column is exported with it and imported back: the
        // financial column comes along as a new column, and the imported formula names it.
        [Fact]
        public void ACustomColumnIsExportedAndImportedWithTheColumnItIsBuiltOn()
        {
            SignInWithColumns();
            if (TcAppSharedMethods.MainForm == null)
                TcAppSharedMethods.MainForm = new Form();
            Assert.NotEqual(IntPtr.Zero, TcAppSharedMethods.MainForm.Handle);
            var financial = new TickerChartLive.Services.FinancialColumn.FinancialColumnInfo { Id = TickerChartLive.Services.FinancialColumn.FinancialColumnService.Instance.GetNewID(), Caption = "Doubled", OriginalFormula = "Last * 2", Equation = "last * 2" };
            TickerChartLive.Services.FinancialColumn.FinancialColumnService.Instance.AddFinancialColumn(financial.Id, financial, out bool _);
            var column = new CustomColumnInfo { Id = CustomColumnService.Instance.GetCustomColumn_NewID(), Caption = "On doubled", CustomColumnOriginalFormula = financial.Id + " + 1", CustomColumnFormula = financial.Id + " + 1" };
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".json");
            TickerChartLive.Services.ImportExport.ImportExportHandler.ExportCustomColumn(column, path);

            CustomColumnInfo imported = Await<CustomColumnInfo>(back => TickerChartLive.Services.ImportExport.ImportExportHandler.ImportCustomColumn(System.IO.File.ReadAllText(path), (result, info) => back(info)));
            string dependent = imported.Variables.Single();
            Assert.NotEqual(financial.Id, dependent);
            Assert.Equal("last * 2", TickerChartLive.Services.FinancialColumn.FinancialColumnService.Instance.GetFinancialColumn(dependent).Equation);
        }

        // A financial column typed in the financial column dialog passes the check its save makes
        // and is kept; one with a mistake is refused. Its editor takes financial indicators (none in
        // the first commit's catalogue), numbers and functions: quote fields such as Last are refused.
        [Fact]
        public void TheFinancialColumnDialogSavesAColumnAndRefusesAMistake()
        {
            SignInWithColumns();
            var dialog = new TickerChartLive.Views.Dialogs.FinancialColumn.FinancialColumnDialog { AddNewColumn = true };
            string name = "Quarter " + Guid.NewGuid().ToString("N").Substring(0, 6);
            bool saved = false, refused = false;
            ShowDriven(dialog, new Queue<string>(new[] { name }), step =>
            {
                var control = Field<TickerChartLive.Views.Controls.FinancialColumn.NewFinancialColumnControl>(dialog, "ctrlNewColumn");
                var editor = Field<TickerChartLive.Views.Controls.WrappedControls.CustomEquationAndOperationsFinancialColumnControl>(control, "pnlMain");
                var column = new TickerChartLive.Services.FinancialColumn.FinancialColumnInfo { Id = Field<string>(dialog, "selectedId") };
                bool isNew = false, isUpdated = false;
                editor.FormulaText = "1000 / (4";
                refused = !TickerChartLive.Services.FinancialColumn.FinancialColumnService.Instance.SaveFinancialColumn(column, control, ref isNew, ref isUpdated);
                editor.FormulaText = "1000 / 4";
                saved = TickerChartLive.Services.FinancialColumn.FinancialColumnService.Instance.SaveFinancialColumn(column, control, ref isNew, ref isUpdated) && isNew;
                dialog.Close();
            });
            Assert.True(refused);
            Assert.True(saved);
            var column = TickerChartLive.Services.FinancialColumn.FinancialColumnService.Instance.GetFinancialColumn(Field<string>(dialog, "selectedId"));
            Assert.Equal(name, column.Caption);
            Assert.Equal(250, Convert.ToDouble(new NCalc.Expression(column.Equation).Evaluate()));
            // The dialog lists the user's columns when it opens again (it asked for none).
            Assert.Contains(TickerChartLive.Services.FinancialColumn.FinancialColumnService.Instance.GetAllFinancialColumns(TickerChartLive.Services.FinancialColumn.FinancialColumnsIncludedType.FinancialColumnsOnly), c => c.Id == column.Id);
        }

        // A conditional format made in its dialog (as the market watch's "add new conditional format"
        // opens it) is saved with its condition's value; a value that is not a number is refused
        // with the dialog's box.
        [Fact]
        public void TheConditionalFormattingDialogSavesAFormatAndRefusesAMistake()
        {
            SignInWithColumns();
            var dialog = new TickerChartLive.Views.Dialogs.ConditionalFormatting.ConditionalFormattingDialog { AddNewConditionalFormat = true };
            string name = "Above ten " + Guid.NewGuid().ToString("N").Substring(0, 6);
            bool saved = false, refused = false;
            refusals = 0;
            ShowDriven(dialog, new Queue<string>(new[] { name }), step =>
            {
                var condition = (TickerChartLive.Views.Controls.ConditionalFormatting.SingleConditionConditionalFormattingControl)Field<FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel>(Field<Control>(dialog, "ctrlConditionalFormatting"), "pnlConditions").Controls[0];
                var value = Field<FenvoVo.CustomControls.CustomTextBox>(condition, "customTextBoxValue1");
                value.Text = "ten";
                refused = !(bool)dialog.GetType().GetMethod("Save", Internal).Invoke(dialog, null);
                value.Text = "10";
                saved = (bool)dialog.GetType().GetMethod("Save", Internal).Invoke(dialog, null);
                dialog.Close();
            });
            Assert.True(saved);
            Assert.True(refused);
            // The refusal's box and the "done" box of the new format.
            Assert.Equal(2, refusals);
            var format = TickerChartLive.Services.ConditionalFormatting.ConditionalFormattingService.Instance.GetConditionalFormatFromID(dialog.ID);
            Assert.Equal(name, format.Name);
            Assert.Equal("10", format.ConditionalFormats.Single().ConditionValue1);
        }

        // The indicator builder's check before saving: a script is compiled against the program
        // itself (its indicators and formula engine are in TickerChartLive.exe); a script calling
        // what does not exist is refused.
        [Fact]
        public void IndicatorBuilderCompilesAUserScript()
        {
            ZenraNixFormula formula = new ZenraNixFormula("Two averages", "", "UserColumnsTestScript");
            Assert.False(formula.ReadMetaCode("k := Input(\"Periods\", 1, 10, 2); Mov(C, k, E); MA(C, k);").HasErrors);
            string error;
            Assert.True(ZenraNixFormulasOperation.TestFormula(formula, out error), error);
            // The builder's dialog, as the technical strategy editor opens it, builds its function lists.
            SignInWithColumns();
            new TickerChartLive.Views.Dialogs.IndicatorBuilder.IndicatorBuilderDialog(new TickerChartLive.Views.Dialogs.IndicatorBuilder.IndicatorBuilderDetails()).Dispose();
        }

        // The formula editors' formatter: a note typed after spaces comes out once (the note's tail
        // came again after it), and a bracket's formula keeps its text (the formatter threw).
        [Fact]
        public void TheFormulaFormatterTakesANoteAfterSpacesAndABracketOnce()
        {
            Assert.EndsWith("// NOTE", TickerChartLive.Views.Controls.WrappedControls.CodeFormatter.GetFormatedCode("  // note"));
            Assert.Equal("close[1]", TickerChartLive.Views.Controls.WrappedControls.CodeFormatter.GetFormatedCode("close[1]").Replace("\r\n", "").Replace(" ", ""));
        }
    }
}
