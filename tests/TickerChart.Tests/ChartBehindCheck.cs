using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using ChartControl4;
using HarmonyLib;
using TickerChartLive.Views.Screens.Chart;
using Xunit;

namespace TickerChart.Tests
{
    // Tests begin behind the chart control's password check (CheckPassword), which stays in force:
    // Control() makes the control as its constructor does (the check refuses "XP"), then runs through
    // reflection what the constructor does after the check. The chart screens build their control with
    // "new TickerChartChartControl("XP")"; in this test run that one instruction of ChartScreen's
    // constructor calls Control() instead, so the screens (and the chart center's pages) are built by
    // their own constructors around such a control.
    public static class ChartBehindCheck
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static bool patched;

        public static TickerChartChartControl Control(string pass)
        {
            var control = new TickerChartChartControl(pass);
            Assert.Null(control.TickerChartControl_Data);
            Type type = typeof(TickerChartChartControl);
            Action<string> call = name => type.GetMethod(name, All, null, Type.EmptyTypes, null).Invoke(control, null);
            Action<string> make = name => type.GetField(name, All).SetValue(control, Activator.CreateInstance(type.GetField(name, All).FieldType, control));
            call("InitializeComponent");
            call("InitDesigner");
            make("UndoRedoManager");
            make("Clipboard");
            type.GetField("_ChartTemplate", All).SetValue(control, new ChartTemplate());
            foreach (string name in new[] { "TickerChartControl_Data", "TickerChartControl_Zoom", "TickerChartControl_Drawings", "TickerChartChartControl_ReplayBars", "TickerChartControl_TechnicalDrawings", "TickerChartControl_Indicators" })
                make(name);
            EventInfo added = control.TickerChartControl_Indicators.GetType().GetEvent("IndicatorAdded");
            added.AddEventHandler(control.TickerChartControl_Indicators, Delegate.CreateDelegate(added.EventHandlerType, control, type.GetMethod("TickerChartControlIndicators_IndicatorAdded", All)));
            make("TickerChartChartControlPrint");
            make("Annotations");
            control.Analyzer = ChartControl4.RecognitionEngine.Analyzer.Instance;
            control.ChartElementsSyncronizer = ChartControl4.Syncroizer.ChartElementsSyncronizer.Instance;
            call("SetControlsDirection");
            call("InitializeChart");
            type.GetField("_WaterMarkIcon", All).SetValue(control, ObtaRia.Main.CurrentTheme.ChartWaterMarkIcon);
            call("InitializeChartCursors");
            return control;
        }

        /// <summary>Points ChartScreen's constructor at Control() for this test run (once).</summary>
        public static void BuildScreensAroundIt()
        {
            if (patched)
                return;
            patched = true;
            new Harmony("tests.chart-behind-check").Patch(typeof(ChartScreen).GetConstructor(Type.EmptyTypes), transpiler: new HarmonyMethod(typeof(ChartBehindCheck).GetMethod(nameof(ControlInstead), BindingFlags.Static | BindingFlags.NonPublic)));
        }

        static IEnumerable<CodeInstruction> ControlInstead(IEnumerable<CodeInstruction> instructions)
        {
            ConstructorInfo made = typeof(TickerChartChartControl).GetConstructor(new[] { typeof(string) });
            foreach (CodeInstruction instruction in instructions)
            {
                if (instruction.opcode == OpCodes.Newobj && Equals(instruction.operand, made))
                    yield return new CodeInstruction(OpCodes.Call, typeof(ChartBehindCheck).GetMethod(nameof(Control))) { labels = instruction.labels };
                else
                    yield return instruction;
            }
        }
    }
}
