/*
 * Builds the Accumulation Swing Index as a running total of the SI formula's output. Run evaluates
 * "SI(Limit_Move)" through FML, accumulates it with SUM and returns only the accumulated line, so
 * the raw swing values stay internal.
 */
using System;
using System.Runtime.InteropServices;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class ASI : FormulaBase
    {
        public double LIMIT_MOVE;

        public ASI()
        {
            AddParam("Limit_Move", "12", "1", "1000", "", FormulaParamType.Numeric);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData RawSI;
            FormulaData ASI;

            // The parameter is referenced by its registered name "Limit_Move" inside the formula
            // text, so renaming it in AddParam means editing this string too.
            RawSI = FML(DP,"SI(Limit_Move)");
            RawSI.Name = "RawSI";

            // A period of 0 is the form SUM takes here for a total from the first bar onward,
            // which is the cumulative sum the Description names.
            ASI = SUM(RawSI, 0);
            
            ASI.Name = "ASI";
            ASI.SetAttrs("UpColorPurple,DownColorPurple,Width2");

            return new FormulaPackage(new FormulaData[] { ASI }, "");
        }

        public override string Description
        {
            get { return @"The Accumulation Swing Index (ASI) is a cumulative sum of the Welles Wilder’s Swing Index indicator"; }
        }

        public override string DisplayName
        {
            get { return "Accumulation Swing Index"; }
        }
    }

}
