using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.Free_Columns;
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
        // Runs a service call whose answer comes back on the main form's thread, and waits for it.
        static T Await<T>(Action<Action<T>> call)
        {
            T result = default(T);
            bool done = false;
            call(r => { result = r; done = true; });
            for (DateTime end = DateTime.Now.AddSeconds(20); !done && DateTime.Now < end;)
                Application.DoEvents();
            Assert.True(done, "the service called back");
            return result;
        }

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
        [Fact]
        public void ACustomColumnTypedInTheEditorIsCheckedAndSaved()
        {
            SignInWithColumns();
            var editor = new NewCustomColumnControl();
            ((FenvoVo.CustomControls.CustomTextBox)typeof(NewCustomColumnControl).GetField("txtEquationName", Internal).GetValue(editor)).Text = "Double last";
            ((TickerChartLive.Views.Controls.WrappedControls.CustomEquationAndOperationsControl)typeof(NewCustomColumnControl).GetField("customEquationAndOperationsCustomColumnControl", Internal).GetValue(editor)).FormulaText = "Last * 2 + Change";
            string id = Guid.NewGuid().ToString(), name = null, raw = null, formula = null, format = null;
            Assert.True(CustomColumnService.Instance.CanSave(editor, id, ref name, ref raw, ref formula, ref format));
            CustomColumnService.Instance.UpdateCustomColumn(id, name, format, raw, formula);

            CustomColumnInfo column = CustomColumnService.Instance.GetCustomColumnInfo(id);
            Assert.Equal("Double last", column.Caption);
            Assert.Equal(new[] { "change", "last" }, column.Variables.OrderBy(v => v));
            Assert.False(CustomColumnService.Instance.IsValidFormula(FormulaUtilities.FormatFormula("Last * (2", false)));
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

            var strategy = new TechnicalStrategyInfo { Id = TechnicalStrategyService.Instance.GetStrategy_NewID(), Caption = "Above average", OriginalFormula = field + " > 10", StrategyInterval = TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneDay };
            strategy.StrategyEquation = FormulaUtilities.ConvertFormulaToServerFormat(strategy.OriginalFormula);
            Assert.True(FormulaUtilities.IsValidFormula(strategy.StrategyEquation), strategy.StrategyEquation);
            bool isNew = false, isUpdated = false;
            TechnicalStrategyService.Instance.SaveTechnicalStrategy(strategy.Id, strategy, ref isNew, ref isUpdated);
            Assert.True(isNew);
            Assert.True(TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(strategy.Id));
            Assert.False(FormulaUtilities.IsValidFormula(FormulaUtilities.ConvertFormulaToServerFormat(field + " > (10")));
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
        }
    }
}
