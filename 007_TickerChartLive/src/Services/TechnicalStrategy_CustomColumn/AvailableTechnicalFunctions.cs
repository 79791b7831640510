/*
 * Builds a fixed catalogue of formula functions for technical strategies and custom columns,
 * grouped into two categories, and turns user-written calls to them into server formula text. Each
 * Create…Function method fills a FunctionInfo with display names, a FormulaTemplate equation whose
 * bracketed tokens name template parameters, and an ordered list of FunctionParameter slots with
 * types, defaults and ranges. The catalogue lives in one lazily created instance and stays empty
 * until Init runs LoadTechnicalFunctions. Name lookups walk that list, IsValidFunction checks a
 * call's arguments against the slots, and GetFunctionOriginalFormula replaces each known call in a
 * text with CreateFunctionFormula's expansion. All of these match arguments to slots by position,
 * so the order in which parameters are added is part of each function's contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using System.Xml.Serialization;

namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
    public partial class AvailableTechnicalFunctions
    {
        #region Variables

        // List Of category functions.
        FunctionCategoriesList m_FunctionCategoriesList;
        // Single Instance
        static AvailableTechnicalFunctions m_Instance = null;

        #endregion

        #region Load Functions

        /// <summary>
        /// Rebuilds the catalogue from scratch. A new list replaces whatever was there, so calling
        /// Init twice leaves one copy of each category rather than duplicates. Categories are added
        /// Analysis Tools first, then Math, and GetAvailableFunctionByName scans them in the order
        /// they sit in the list.
        /// </summary>
        void LoadTechnicalFunctions()
        {
            m_FunctionCategoriesList = new FunctionCategoriesList();
            this.m_FunctionCategoriesList.Add(CreateAnalysisToolsCategory());
            this.m_FunctionCategoriesList.Add(CreateMathCategory());
        }

        #region Analysis Tools Category Functions

        /// <summary>
        /// Assembles the Analysis Tools category from 31 FunctionInfo entries, each built by its
        /// own factory and added in the order listed. The EnName "Analysis Tools" set here matches
        /// the EnCategoryName that each factory writes on its function. Renaming the category
        /// therefore means changing both places.
        /// </summary>
        FunctionCategory CreateAnalysisToolsCategory()
        {
            FunctionCategory functionCategory = new FunctionCategory();
            functionCategory.ArName = Arabic.AnalysisTools;
            functionCategory.EnName = "Analysis Tools";
            // Several entries below (Cross, CrossLevel, EnteringChannel, CrossIndicatorMAUp)
            // expand to A_CROSS_ forms. They differ in how their templates fill the second and
            // third positions and in how their arguments are typed.
            functionCategory.Functions.Add(CreateCrossFunction()); // cross function
            functionCategory.Functions.Add(CreateCrossUpFunction()); //crossup
            functionCategory.Functions.Add(CreateCrossDownFunction()); //crossdown
            functionCategory.Functions.Add(CreateDivergeFunction()); //diverge
            functionCategory.Functions.Add(CreateConvergeFunction()); //converge
            functionCategory.Functions.Add(CreateCrossLevelFunction()); //crossLevel
            functionCategory.Functions.Add(CreateCrossLevelUpFunction()); //crossLevelUP
            functionCategory.Functions.Add(CreateCrossLevelDownFunction()); //crossLevelDown
            functionCategory.Functions.Add(CreateAboveIndicatorByValueFunction()); //AboveIndicatorByValue
            functionCategory.Functions.Add(CreateBelowIndicatorByValueFunction()); //BelowIndicatorByValue
            functionCategory.Functions.Add(CreateIncreaseFunction()); //increase
            functionCategory.Functions.Add(CreateDecreaseFunction()); //decrease
            functionCategory.Functions.Add(CreateIncreaseDuringPeriodFunction()); //IncreaseDuringPeriod
            functionCategory.Functions.Add(CreateDecreaseDuringPeriodFunction()); //DecreaseDuringPeriod
            functionCategory.Functions.Add(CreateAboveIndicatorByPercentFunction()); //AboveIndicatorByPercent
            functionCategory.Functions.Add(CreateBelowIndicatorByPercentFunction()); //BelowIndicatorByPercent
            functionCategory.Functions.Add(CreateGreenCandleFunction()); //GreenCandle
            functionCategory.Functions.Add(CreateRedCandleFunction()); //RedCandle
            functionCategory.Functions.Add(CreatePartialGapUpAbovePercentFunction()); //PartialGapUpAbovePercent
            functionCategory.Functions.Add(CreatePartialGapDownAbovePercentFunction()); //PartialGapDownAbovePercent
            functionCategory.Functions.Add(CreateFullGapUpAbovePercentFunction()); //FullGapUpAbovePercent
            functionCategory.Functions.Add(CreateFullGapDownAbovePercentFunction()); //FullGapDownAbovePercent
            functionCategory.Functions.Add(CreateCandleBodyToHeightRatioAboveFunction()); //CandleBodyToHeightRatioAbove
            functionCategory.Functions.Add(CreateCandleHeightAbovePercentFunction()); //CandleHeightAbovePercent
            functionCategory.Functions.Add(CreateCandleBodyAbovePercentFunction()); //CandleBodyAbovePercent
            functionCategory.Functions.Add(CreateCrossIndicatorMAUpFunction()); //CrossIndicatorMAUp
            functionCategory.Functions.Add(CreateCrossIndicatorMADownFunction()); //CrossIndicatorMADown
            functionCategory.Functions.Add(CreateEnteringChannelFunction()); //EnteringChannel
            functionCategory.Functions.Add(CreateExitingChannelFunction()); //ExitingChannel
            functionCategory.Functions.Add(CreateInsideChannelFunction()); //InsideChannel
            functionCategory.Functions.Add(CreateOutsideChannelFunction()); //OutsideChannel
            return functionCategory;
        }

        /// <summary>
        /// Cross takes two data series and a look-back count, and expands to
        /// "A_CROSS_[X(0)],[Y(0)],[Z]". CreateFunctionFormula pairs X, Y and Z with the three slots
        /// by position. Example: arguments "Close", "SMA", "2" give X=Close, Y=SMA and Z=2 in its
        /// value map. A call that omits the third argument falls back to this slot's default "1".
        /// </summary>
        FunctionInfo CreateCrossFunction()
        {
            // Name, EnName and ArName are kept separately. Name is the identifier held for
            // lookups, while EnName and ArName are the English and Arabic display labels.
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "Cross";
            functionInfo.EnName = "Cross";
            functionInfo.ArName = Arabic.Cross;
            functionInfo.EnDescription = "Return true when data crosses from below to above the precalculated indicator";
            functionInfo.ArDescription = Arabic.Cross_1;
            // EnCategoryName repeats the owning category's English name. IsMathFunction reads this
            // field, not the category list, to decide whether a function is a Math function.
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CROSS_[X(0)],[Y(0)],[Z]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            // A DataArray slot takes a series or field name rather than a number. IsValidFunction
            // hands such an argument to the caller's DelegateIsValidField instead of testing it as
            // numeric.
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.FirstData;
            first.EnName = "First data";
            // The empty default means that a call leaving this argument out gets "" for X when
            // CreateFunctionFormula falls back to stored slot values.
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.SecondData;
            second.EnName = "Second data";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(second);
            // Look Back is an Integer slot limited to 0..50 with default "1". IsValidFunction
            // rejects a third argument outside that range, such as "51", and rejects a non-numeric
            // one outright.
            FunctionParameter third = new FunctionParameter();
            third.ArName = Arabic.LookBack;
            third.EnName = "Look Back";
            third.Value = "1";
            third.DataType = FunctionParameter.ParameterType.Integer;
            third.MinValue = "0";
            third.MaxValue = "50";
            functionInfo.Parameters.Add(third);
            return functionInfo;
        }

        /// <summary>
        /// CrossUp has the same three slots, ranges and default as Cross. Its equation uses the
        /// CROSSUP form, with the second token written as plain [Y] rather than [Y(0)].
        /// </summary>
        FunctionInfo CreateCrossUpFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "CrossUp";
            functionInfo.EnName = "Cross Up";
            functionInfo.ArName = Arabic.CrossUp;
            functionInfo.EnDescription = "Return true when real data crosses over the previous calculated indicator";
            functionInfo.ArDescription = Arabic.Cross_2;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CROSSUP_[X(0)],[Y]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.FirstData;
            first.EnName = "First data";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.SecondData;
            second.EnName = "Second data";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(second);
            // Because arguments are matched by position, a caller must pass both data series
            // before a look-back value. A lone look-back number given first would be checked
            // against the First data slot instead.
            FunctionParameter third = new FunctionParameter();
            third.ArName = Arabic.LookBack;
            third.EnName = "Look Back";
            third.Value = "1";
            third.DataType = FunctionParameter.ParameterType.Integer;
            third.MinValue = "0";
            third.MaxValue = "50";
            functionInfo.Parameters.Add(third);
            return functionInfo;
        }

        /// <summary>
        /// CrossDn has the same three slots and the same equation shape as Cross, under the CROSSDN
        /// form. Its Name is "CrossDn" while its EnName is "Cross Down", so the identifier and the
        /// label differ here.
        /// </summary>
        FunctionInfo CreateCrossDownFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "CrossDn";
            functionInfo.EnName = "Cross Down";
            functionInfo.ArName = Arabic.CrossDn;
            functionInfo.EnDescription = "Return true when real data crosses under the calculated indicator";
            functionInfo.ArDescription = Arabic.Cross_3;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CROSSDN_[X(0)],[Y(0)],[Z]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.FirstData;
            first.EnName = "First data";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.SecondData;
            second.EnName = "Second data";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(second);
            FunctionParameter third = new FunctionParameter();
            third.ArName = Arabic.LookBack;
            third.EnName = "Look Back";
            third.Value = "1";
            third.DataType = FunctionParameter.ParameterType.Integer;
            third.MinValue = "0";
            third.MaxValue = "50";
            functionInfo.Parameters.Add(third);
            return functionInfo;
        }

        /// <summary>
        /// Diverge takes two data series and a look back and expands to
        /// "A_DIVERGE_[X(0)],[Y(0)],[Z]". This file only builds that call text; no divergence test
        /// is computed here.
        /// </summary>
        FunctionInfo CreateDivergeFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "Diverge";
            functionInfo.EnName = "Diverge";
            functionInfo.ArName = Arabic.Diverge;
            functionInfo.EnDescription = "Return true when data starts diverging from each other using a specific pattern.";
            functionInfo.ArDescription = Arabic.Diverge_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_DIVERGE_[X(0)],[Y(0)],[Z]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.FirstData;
            first.EnName = "First data";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.SecondData;
            second.EnName = "Second data";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(second);
            FunctionParameter third = new FunctionParameter();
            third.ArName = Arabic.LookBack;
            third.EnName = "Look Back";
            third.Value = "1";
            third.DataType = FunctionParameter.ParameterType.Integer;
            third.MinValue = "0";
            third.MaxValue = "50";
            functionInfo.Parameters.Add(third);
            return functionInfo;
        }

        /// <summary>
        /// Converge is the counterpart of Diverge with an identical slot layout: first data, second
        /// data, and a Look Back of 0..50 with default "1". It uses the A_CONVERGE_ form.
        /// </summary>
        FunctionInfo CreateConvergeFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "Converge";
            functionInfo.EnName = "Converge";
            functionInfo.ArName = Arabic.converge;
            functionInfo.EnDescription = "Return true when data starts converging to each other using a specific pattern.";
            functionInfo.ArDescription = Arabic.converge_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CONVERGE_[X(0)],[Y(0)],[Z]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.FirstData;
            first.EnName = "First data";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.SecondData;
            second.EnName = "Second data";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(second);
            FunctionParameter third = new FunctionParameter();
            third.ArName = Arabic.LookBack;
            third.EnName = "Look Back";
            third.Value = "1";
            third.DataType = FunctionParameter.ParameterType.Integer;
            third.MinValue = "0";
            third.MaxValue = "50";
            functionInfo.Parameters.Add(third);
            return functionInfo;
        }

        /// <summary>
        /// CrossLevel compares one data series with a fixed number. Its second slot is a Double
        /// "Level value" instead of a DataArray, so IsValidFunction requires that argument to be
        /// numeric rather than passing it to the field validator. The equation uses plain [Y]
        /// rather than [Y(0)].
        /// </summary>
        FunctionInfo CreateCrossLevelFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "CrossLevel";
            functionInfo.EnName = "Cross Level";
            functionInfo.ArName = Arabic.CrossLevel;
            functionInfo.EnDescription = "Return true when the indicator crosses over a certain level.";
            functionInfo.ArDescription = Arabic.CrossLevel_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CROSS_[X(0)],[Y],[Z]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.FirstData;
            first.EnName = "First data";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(first);
            // Double slots here carry no MinValue or MaxValue. Any numeric level therefore passes
            // validation, negative values included.
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.LevelValue;
            second.EnName = "Level value";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(second);
            FunctionParameter third = new FunctionParameter();
            third.ArName = Arabic.LookBack;
            third.EnName = "Look Back";
            third.Value = "1";
            third.DataType = FunctionParameter.ParameterType.Integer;
            third.MinValue = "0";
            third.MaxValue = "50";
            functionInfo.Parameters.Add(third);
            return functionInfo;
        }

        /// <summary>
        /// CrossLevelUp takes a data series, a numeric level and a Look Back. It produces the same
        /// "A_CROSSUP_[X(0)],[Y]" text as CrossUp, so the two differ in how their second argument
        /// is validated (Double here, DataArray there) rather than in output form.
        /// </summary>
        FunctionInfo CreateCrossLevelUpFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "CrossLevelUp";
            functionInfo.EnName = "Cross Level Up";
            functionInfo.ArName = Arabic.CrossLevelUp;
            functionInfo.EnDescription = "Return true when the data crosses up the level.";
            functionInfo.ArDescription = Arabic.CrossLevelUp_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CROSSUP_[X(0)],[Y]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.FirstData;
            first.EnName = "First data";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.LevelValue_1;
            second.EnName = "Level value";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(second);
            FunctionParameter third = new FunctionParameter();
            third.ArName = Arabic.LookBack;
            third.EnName = "Look Back";
            third.Value = "1";
            third.DataType = FunctionParameter.ParameterType.Integer;
            third.MinValue = "0";
            third.MaxValue = "50";
            functionInfo.Parameters.Add(third);
            return functionInfo;
        }

        /// <summary>
        /// CrossLevelDn pairs with CrossLevelUp. It has the same slot layout and labels, including
        /// Arabic.LevelValue_1 for the level, and uses the "A_CROSSDN_[X(0)],[Y]" form.
        /// </summary>
        FunctionInfo CreateCrossLevelDownFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "CrossLevelDn";
            functionInfo.EnName = "Cross Level Down";
            functionInfo.ArName = Arabic.CrossLevelDown;
            functionInfo.EnDescription = "Return true when data declines over a pre-specified level.";
            functionInfo.ArDescription = Arabic.CrossLevelDown_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CROSSDN_[X(0)],[Y]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.FirstData;
            first.EnName = "First data";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.LevelValue_1;
            second.EnName = "Level value";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(second);
            FunctionParameter third = new FunctionParameter();
            third.ArName = Arabic.LookBack;
            third.EnName = "Look Back";
            third.Value = "1";
            third.DataType = FunctionParameter.ParameterType.Integer;
            third.MinValue = "0";
            third.MaxValue = "50";
            functionInfo.Parameters.Add(third);
            return functionInfo;
        }

        /// <summary>
        /// AboveIndicatorByValue has three slots: first data, an "Indicator Value" DataArray and a
        /// Double "Level Value". Its equation is "A_CROSSUP_[X(0)],[Y]", the same text used by
        /// CrossUp and CrossLevelUp.
        /// </summary>
        FunctionInfo CreateAboveIndicatorByValueFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "AboveIndicatorByValue";
            functionInfo.EnName = "AboveIndicatorByValue";
            functionInfo.ArName = Arabic.AboveIndicatorByValue;
            functionInfo.EnDescription = "Return true when the indicator is above a specified value.";
            functionInfo.ArDescription = Arabic.AboveIndicatorByValue_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CROSSUP_[X(0)],[Y]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.FirstData;
            first.EnName = "First data";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.IndicatorValue;
            second.EnName = "Indicator Value";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(second);
            FunctionParameter third = new FunctionParameter();
            third.ArName = Arabic.LevelValue;
            third.EnName = "Level Value";
            third.Value = "";
            third.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(third);
            return functionInfo;
        }

        /// <summary>
        /// BelowIndicatorByValue mirrors AboveIndicatorByValue slot for slot, using the A_CROSSDN_
        /// form. Its second slot is a DataArray, so IsValidFunction sends that argument to the
        /// caller's delegate, while the third argument must be numeric.
        /// </summary>
        FunctionInfo CreateBelowIndicatorByValueFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "BelowIndicatorByValue";
            functionInfo.EnName = "BelowIndicatorByValue";
            functionInfo.ArName = Arabic.BelowIndicatorByValue;
            functionInfo.EnDescription = "Return true when the indicator is below a specified value.";
            functionInfo.ArDescription = Arabic.BelowIndicatorByValue_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CROSSDN_[X(0)],[Y]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.FirstData;
            first.EnName = "First data";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.IndicatorValue;
            second.EnName = "Indicator Value";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(second);
            FunctionParameter third = new FunctionParameter();
            third.ArName = Arabic.LevelValue;
            third.EnName = "Level Value";
            third.Value = "";
            third.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(third);
            return functionInfo;
        }

        /// <summary>
        /// Increase takes a data series, a Double percentage and a Look Back of 0..50 with default
        /// "1". The template lists X, Y and Z, which CreateFunctionFormula pairs with those three
        /// slots by position. Example: "Increase(Close, 5, 3)" maps X=Close, Y=5 and Z=3.
        /// </summary>
        FunctionInfo CreateIncreaseFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "Increase";
            functionInfo.EnName = "Increase";
            functionInfo.ArName = Arabic.Increase;
            functionInfo.EnDescription = "Return true when data increases by a pre-specified percentage over another function.";
            functionInfo.ArDescription = Arabic.Increase_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_INCREASE_[X(0)],[Y(0)],[Z],[W]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.FirstData;
            first.EnName = "First data";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.Percentage;
            second.EnName = "Percentage";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(second);
            FunctionParameter third = new FunctionParameter();
            third.ArName = Arabic.LookBack;
            third.EnName = "Look Back";
            third.Value = "1";
            third.DataType = FunctionParameter.ParameterType.Integer;
            third.MinValue = "0";
            third.MaxValue = "50";
            functionInfo.Parameters.Add(third);
            return functionInfo;
        }

        /// <summary>
        /// Decrease has the same layout as Increase under the A_DECREASE_ form. Only the Name, the
        /// labels and the equation prefix differ.
        /// </summary>
        FunctionInfo CreateDecreaseFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "Decrease";
            functionInfo.EnName = "Decrease";
            functionInfo.ArName = Arabic.Decrease;
            functionInfo.EnDescription = "Return true when data decreases by a pre-specified percentage over another function.";
            functionInfo.ArDescription = Arabic.Decrease_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_DECREASE_[X(0)],[Y(0)],[Z],[W]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.FirstData;
            first.EnName = "First data";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.Percentage;
            second.EnName = "Percentage";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(second);
            FunctionParameter third = new FunctionParameter();
            third.ArName = Arabic.LookBack;
            third.EnName = "Look Back";
            third.Value = "1";
            third.DataType = FunctionParameter.ParameterType.Integer;
            third.MinValue = "0";
            third.MaxValue = "50";
            functionInfo.Parameters.Add(third);
            return functionInfo;
        }

        /// <summary>
        /// IncreaseDuringPeriod swaps the roles of the last two tokens compared with Increase. Its
        /// equation puts [Z(0)] second and [Y] third, so the Period (slot three, Z) comes before
        /// the percentage (slot two, Y) in the formula. Example: arguments "Close", "4", "10" map
        /// X=Close, Y=4 and Z=10, so 10 belongs in the [Z(0)] position and 4 in the [Y] position.
        /// </summary>
        FunctionInfo CreateIncreaseDuringPeriodFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "IncreaseDuringPeriod";
            functionInfo.EnName = "Increase During Period";
            functionInfo.ArName = Arabic.IncreaseDuringPeriod;
            functionInfo.EnDescription = "Return true when data increases by a pre-specified percentage over a period of time.";
            functionInfo.ArDescription = Arabic.IncreaseDuringPeriod_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_INCREASE_[X(0)],[Z(0)],[Y],[W]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.FirstData;
            first.EnName = "First data";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.Percentage;
            second.EnName = "Percentage";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(second);
            // Period is an Integer slot ranged 0..200, wider than the 0..50 look back used
            // elsewhere, with default "0". IsValidFunction accepts "200" and rejects "201".
            FunctionParameter third = new FunctionParameter();
            third.ArName = Arabic.Period;
            third.EnName = "Period";
            third.Value = "0";
            third.DataType = FunctionParameter.ParameterType.Integer;
            third.MinValue = "0";
            third.MaxValue = "200";
            // periodParameter refers to the same object as third, so adding it adds the slot just
            // built.
            FunctionParameter periodParameter = third;
            functionInfo.Parameters.Add(periodParameter);
            return functionInfo;
        }

        /// <summary>
        /// DecreaseDuringPeriod mirrors IncreaseDuringPeriod under the A_DECREASE_ form. It has the
        /// same three slots, the same Period range of 0..200 with default "0", and the same
        /// [Z(0)]-before-[Y] order.
        /// </summary>
        FunctionInfo CreateDecreaseDuringPeriodFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "DecreaseDuringPeriod";
            functionInfo.EnName = "Decrease During Period";
            functionInfo.ArName = Arabic.DecreaseDuringPeriod;
            functionInfo.EnDescription = "Return true when date decreases by a pre-specified percentage over a period of time.";
            functionInfo.ArDescription = Arabic.DecreaseDuringPeriod_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_DECREASE_[X(0)],[Z(0)],[Y],[W]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.FirstData;
            first.EnName = "First data";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.Percentage;
            second.EnName = "Percentage";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(second);
            FunctionParameter third = new FunctionParameter();
            third.ArName = Arabic.Period;
            third.EnName = "Period";
            third.Value = "0";
            third.DataType = FunctionParameter.ParameterType.Integer;
            third.MinValue = "0";
            third.MaxValue = "200";
            functionInfo.Parameters.Add(third);
            return functionInfo;
        }

        /// <summary>
        /// AboveIndicatorByPercent compares two data series by a Double percentage, using the
        /// A_INCREASE_ form. Its slot order differs from Increase: slot two is a second DataArray
        /// and slot three is the percentage. So "AboveIndicatorByPercent(Close, SMA, 2)" is valid
        /// only if both "Close" and "SMA" pass the field validator and "2" is numeric.
        /// </summary>
        FunctionInfo CreateAboveIndicatorByPercentFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "AboveIndicatorByPercent";
            functionInfo.EnName = "AboveIndicatorByPercent";
            functionInfo.ArName = Arabic.AboveIndicatorByPercent;
            functionInfo.EnDescription = "Return true when the indicator is greater than another function by a percentage over precalculated other indicator.";
            functionInfo.ArDescription = Arabic.AboveIndicatorByPercent_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_INCREASE_[X(0)],[Y(0)],[W]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.FirstData;
            first.EnName = "First data";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.SecondData;
            second.EnName = "Second data";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(second);
            FunctionParameter third = new FunctionParameter();
            third.ArName = Arabic.Percentage;
            third.EnName = "Percentage";
            third.Value = "";
            third.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(third);
            return functionInfo;
        }

        /// <summary>
        /// BelowIndicatorByPercent is the A_DECREASE_ counterpart, with the identical slot layout
        /// of first data, second data and percentage.
        /// </summary>
        FunctionInfo CreateBelowIndicatorByPercentFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "BelowIndicatorByPercent";
            functionInfo.EnName = "BelowIndicatorByPercent";
            functionInfo.ArName = Arabic.BelowIndicatorByPercent;
            functionInfo.EnDescription = "Return true when the indicator is below another function by a percentage over precalculated other indicator.";
            functionInfo.ArDescription = Arabic.BelowIndicatorByPercent_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_DECREASE_[X(0)],[Y(0)],[W]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.FirstData;
            first.EnName = "First data";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.SecondData;
            second.EnName = "Second data";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(second);
            FunctionParameter third = new FunctionParameter();
            third.ArName = Arabic.Percentage;
            third.EnName = "Percentage";
            third.Value = "";
            third.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(third);
            return functionInfo;
        }

        /// <summary>
        /// GreenCandle has no parameters and no template parameter names. Its equation is a fixed
        /// A_INCREASE_ comparison of the tokens Close_0 and Open_0. CreateFunctionFormula's first
        /// loop therefore adds nothing to its value map, and IsValidFunction accepts the bare name
        /// "GreenCandle".
        /// </summary>
        FunctionInfo CreateGreenCandleFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "GreenCandle";
            functionInfo.EnName = "GreenCandle";
            functionInfo.ArName = Arabic.GreenCandle;
            functionInfo.EnDescription = "The current candle is green.";
            functionInfo.ArDescription = Arabic.The_current_candle_is_green_;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_INCREASE_[Close_0],[Open_0]";
            functionInfo.FormulaTemplate = template;
            return functionInfo;
        }

        /// <summary>
        /// RedCandle is GreenCandle with A_DECREASE_ in place of A_INCREASE_. It also takes no
        /// arguments.
        /// </summary>
        FunctionInfo CreateRedCandleFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "RedCandle";
            functionInfo.EnName = "RedCandle";
            functionInfo.ArName = Arabic.RedCandle;
            functionInfo.EnDescription = "The current candle is red.";
            functionInfo.ArDescription = Arabic.The_current_candle_is_red_;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_DECREASE_[Close_0],[Open_0]";
            functionInfo.FormulaTemplate = template;
            return functionInfo;
        }

        /// <summary>
        /// PartialGapUpAbovePercent uses the named template parameters PERCENT and LOOKBACK instead
        /// of X, Y and Z. They pair with the Percentage and Look Back slots by position, so the
        /// first argument is the percentage. Example: "PartialGapUpAbovePercent(2.5, 3)" maps
        /// PERCENT=2.5 and LOOKBACK=3.
        /// </summary>
        FunctionInfo CreatePartialGapUpAbovePercentFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "PartialGapUpAbovePercent";
            functionInfo.EnName = "PartialGapUpAbovePercent";
            functionInfo.ArName = Arabic.PartialGapUpAbovePercent;
            functionInfo.EnDescription = "Return true when the candle opens with no gap up, while maintaining the low of the previous period above the high of period before previous";
            functionInfo.ArDescription = Arabic.PartialGapUpAbovePercent_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_PARTIAL_GAPUP_[PERCENT],[LOOKBACK]";
            template.Parameters.Add("PERCENT");
            template.Parameters.Add("LOOKBACK");
            functionInfo.FormulaTemplate = template;
            FunctionParameter percentParameter = new FunctionParameter();
            percentParameter.ArName = Arabic.Percentage;
            percentParameter.EnName = "Percentage";
            percentParameter.Value = "";
            percentParameter.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(percentParameter);
            // The second slot is the Look Back: Integer, 0..50, default "1". Omitting it in a call
            // lets CreateFunctionFormula use that default for LOOKBACK.
            FunctionParameter indicatorParameter = new FunctionParameter();
            indicatorParameter.ArName = Arabic.LookBack;
            indicatorParameter.EnName = "Look Back";
            indicatorParameter.Value = "1";
            indicatorParameter.DataType = FunctionParameter.ParameterType.Integer;
            indicatorParameter.MinValue = "0";
            indicatorParameter.MaxValue = "50";
            functionInfo.Parameters.Add(indicatorParameter);
            return functionInfo;
        }

        /// <summary>
        /// PartialGapDownAbovePercent is the downward twin, with the same two slots and the
        /// A_PARTIAL_GAPDOWN_ form.
        /// </summary>
        FunctionInfo CreatePartialGapDownAbovePercentFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "PartialGapDownAbovePercent";
            functionInfo.EnName = "PartialGapDownAbovePercent";
            functionInfo.ArName = Arabic.PartialGapDownAbovePercent;
            functionInfo.EnDescription = "Return true when the candle opens with gap down while maintaining the high of the previous period below the low of period before previous";
            functionInfo.ArDescription = Arabic.PartialGapDownAbovePercent_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_PARTIAL_GAPDOWN_[PERCENT],[LOOKBACK]";
            template.Parameters.Add("PERCENT");
            template.Parameters.Add("LOOKBACK");
            functionInfo.FormulaTemplate = template;
            FunctionParameter percentParameter = new FunctionParameter();
            percentParameter.ArName = Arabic.Percentage;
            percentParameter.EnName = "Percentage";
            percentParameter.Value = "";
            percentParameter.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(percentParameter);
            FunctionParameter indicatorParameter = new FunctionParameter();
            indicatorParameter.ArName = Arabic.LookBack;
            indicatorParameter.EnName = "Look Back";
            indicatorParameter.Value = "1";
            indicatorParameter.DataType = FunctionParameter.ParameterType.Integer;
            indicatorParameter.MinValue = "0";
            indicatorParameter.MaxValue = "50";
            functionInfo.Parameters.Add(indicatorParameter);
            return functionInfo;
        }

        /// <summary>
        /// FullGapUpAbovePercent has the same PERCENT/LOOKBACK layout as the partial-gap functions,
        /// but its Look Back defaults to "0" instead of "1". A call that gives only the percentage
        /// therefore gets LOOKBACK=0 from this default.
        /// </summary>
        FunctionInfo CreateFullGapUpAbovePercentFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "FullGapUpAbovePercent";
            functionInfo.EnName = "FullGapUpAbovePercent";
            functionInfo.ArName = Arabic.FullGapUpAbovePercent;
            functionInfo.EnDescription = "Return true when the candle opens above the close of the period before previous by a certain percentage.";
            functionInfo.ArDescription = Arabic.FullGapUpAbovePercent_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_GAPUP_[PERCENT],[LOOKBACK]";
            template.Parameters.Add("PERCENT");
            template.Parameters.Add("LOOKBACK");
            functionInfo.FormulaTemplate = template;
            FunctionParameter percentParameter = new FunctionParameter();
            percentParameter.ArName = Arabic.Percentage;
            percentParameter.EnName = "Percentage";
            percentParameter.Value = "";
            percentParameter.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(percentParameter);
            FunctionParameter indicatorParameter = new FunctionParameter();
            indicatorParameter.ArName = Arabic.LookBack;
            indicatorParameter.EnName = "Look Back";
            // This "0" default is the one difference in slot setup between the full-gap and
            // partial-gap functions.
            indicatorParameter.Value = "0";
            indicatorParameter.DataType = FunctionParameter.ParameterType.Integer;
            indicatorParameter.MinValue = "0";
            indicatorParameter.MaxValue = "50";
            functionInfo.Parameters.Add(indicatorParameter);
            return functionInfo;
        }

        /// <summary>
        /// FullGapDownAbovePercent mirrors FullGapUpAbovePercent, including the "0" look-back
        /// default, and uses the A_GAPDOWN_ form.
        /// </summary>
        FunctionInfo CreateFullGapDownAbovePercentFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "FullGapDownAbovePercent";
            functionInfo.EnName = "FullGapDownAbovePercent";
            functionInfo.ArName = Arabic.FullGapDownAbovePercent;
            functionInfo.EnDescription = "Return true when the candle opens below the close of the period before previous by a certain percentage.";
            functionInfo.ArDescription = Arabic.FullGapDownAbovePercent_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_GAPDOWN_[PERCENT],[LOOKBACK]";
            template.Parameters.Add("PERCENT");
            template.Parameters.Add("LOOKBACK");
            functionInfo.FormulaTemplate = template;
            FunctionParameter percentParameter = new FunctionParameter();
            percentParameter.ArName = Arabic.Percentage;
            percentParameter.EnName = "Percentage";
            percentParameter.Value = "";
            percentParameter.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(percentParameter);
            FunctionParameter indicatorParameter = new FunctionParameter();
            indicatorParameter.ArName = Arabic.LookBack;
            indicatorParameter.EnName = "Look Back";
            indicatorParameter.Value = "0";
            indicatorParameter.DataType = FunctionParameter.ParameterType.Integer;
            indicatorParameter.MinValue = "0";
            indicatorParameter.MaxValue = "50";
            functionInfo.Parameters.Add(indicatorParameter);
            return functionInfo;
        }

        /// <summary>
        /// CandleBodyToHeightRatioAbove takes one Double percentage and nothing else. The equation
        /// is the single token A_CANDLEBODYTOHEIGHTRATIOABOVE_[PERCENT], and no data series is
        /// passed.
        /// </summary>
        FunctionInfo CreateCandleBodyToHeightRatioAboveFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "CandleBodyToHeightRatioAbove";
            functionInfo.EnName = "CandleBodyToHeightRatioAbove";
            functionInfo.ArName = Arabic.CandleBodyToHeightRatioAbove;
            functionInfo.EnDescription = "Return true when the candle body is more than a certain percentage of the height.";
            functionInfo.ArDescription = Arabic.CandleBodyToHeightRatioAbove_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CANDLEBODYTOHEIGHTRATIOABOVE_[PERCENT]";
            template.Parameters.Add("PERCENT");
            functionInfo.FormulaTemplate = template;
            FunctionParameter percentParameter = new FunctionParameter();
            percentParameter.ArName = Arabic.Percentage;
            percentParameter.EnName = "Percentage";
            percentParameter.Value = "";
            percentParameter.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(percentParameter);
            return functionInfo;
        }

        /// <summary>
        /// CandleHeightAbovePercent takes one unranged Double percentage. Its equation uses the
        /// A_CANDLEHEIGHTHLABOVE_ form.
        /// </summary>
        FunctionInfo CreateCandleHeightAbovePercentFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "CandleHeightAbovePercent";
            functionInfo.EnName = "CandleHeightAbovePercent";
            functionInfo.ArName = Arabic.CandleHeightAbovePercent;
            functionInfo.EnDescription = "Return true when the candle height is above a certain percentage (calculated between high and the low).";
            functionInfo.ArDescription = Arabic.CandleHeightAbovePercent_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CANDLEHEIGHTHLABOVE_[PERCENT]";
            template.Parameters.Add("PERCENT");
            functionInfo.FormulaTemplate = template;
            FunctionParameter percentParameter = new FunctionParameter();
            percentParameter.ArName = Arabic.Percentage;
            percentParameter.EnName = "Percentage";
            percentParameter.Value = "";
            percentParameter.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(percentParameter);
            return functionInfo;
        }

        /// <summary>
        /// CandleBodyAbovePercent again has a single Double percentage slot and uses the
        /// A_CANDLEBODYABOVE_ form.
        /// </summary>
        FunctionInfo CreateCandleBodyAbovePercentFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "CandleBodyAbovePercent";
            functionInfo.EnName = "CandleBodyAbovePercent";
            functionInfo.ArName = Arabic.CandleBodyAbovePercent;
            functionInfo.EnDescription = "Return true when the candle body (close - open) is above a certain percentage.";
            functionInfo.ArDescription = Arabic.CandleBodyAbovePercent_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CANDLEBODYABOVE_[PERCENT]";
            template.Parameters.Add("PERCENT");
            functionInfo.FormulaTemplate = template;
            FunctionParameter percentParameter = new FunctionParameter();
            percentParameter.ArName = Arabic.Percentage;
            percentParameter.EnName = "Percentage";
            percentParameter.Value = "";
            percentParameter.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(percentParameter);
            return functionInfo;
        }

        /// <summary>
        /// CrossIndicatorMAUp's equation embeds a "$Indicator" moving-average token built from
        /// [MAType], [Source] and [Data]. That same "$Indicator" marker is what
        /// ConvertFormulaToClientFormat searches for.
        /// </summary>
        FunctionInfo CreateCrossIndicatorMAUpFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "CrossIndicatorMAUp";
            functionInfo.EnName = "CrossIndicatorMAUp";
            functionInfo.ArName = Arabic.CrossIndicatorMAUp;
            functionInfo.EnDescription = "Return true when an indicator crosses up over a moving average for the indicator.";
            functionInfo.ArDescription = Arabic.CrossIndicatorMAUp_1;
            functionInfo.EnCategoryName = "Analysis Tools";

            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CROSS_[Source],[$Indicator$MA_[MAType]_[Source]_[Data],[LookBack]";
            // The template names are still X, Y and Z. CreateFunctionFormula pairs X with the
            // source slot, Y with the Data slot and Z with the look back, by position.
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;

            // NeedIgnoreSourceFromIndicator is set on this slot and on the matching one in
            // CrossIndicatorMADown, and on no other slot in this file.
            FunctionParameter sourceParameter = new FunctionParameter();
            sourceParameter.ArName = Arabic.IndicatorSource;
            sourceParameter.EnName = "Indicator Source";
            sourceParameter.Value = "";
            sourceParameter.DataType = FunctionParameter.ParameterType.DataArray;
            sourceParameter.NeedIgnoreSourceFromIndicator = true;
            functionInfo.Parameters.Add(sourceParameter);
            // The Data slot is typed Double, so IsValidFunction requires a numeric argument here,
            // with no range check.
            FunctionParameter movingAveWhichTakesDataParameter = new FunctionParameter();
            movingAveWhichTakesDataParameter.ArName = Arabic.DataValues;
            movingAveWhichTakesDataParameter.EnName = "Data";
            movingAveWhichTakesDataParameter.Value = "";
            movingAveWhichTakesDataParameter.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(movingAveWhichTakesDataParameter);
            FunctionParameter lookBackParameter = new FunctionParameter();
            lookBackParameter.ArName = Arabic.LookBack;
            lookBackParameter.EnName = "Look Back";
            lookBackParameter.Value = "1";
            lookBackParameter.DataType = FunctionParameter.ParameterType.Integer;
            lookBackParameter.MinValue = "0";
            lookBackParameter.MaxValue = "50";
            functionInfo.Parameters.Add(lookBackParameter);
            return functionInfo;
        }

        /// <summary>
        /// CrossIndicatorMADown mirrors CrossIndicatorMAUp under the A_CROSSDN_ form. Its Data slot
        /// uses the Arabic.DataValues_1 label instead of DataValues.
        /// </summary>
        FunctionInfo CreateCrossIndicatorMADownFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "CrossIndicatorMADown";
            functionInfo.EnName = "CrossIndicatorMADown";
            functionInfo.ArName = Arabic.CrossIndicatorMADown;
            functionInfo.EnDescription = "Return true when an indicator crosses down over a moving average for the indicator.";
            functionInfo.ArDescription = Arabic.CrossIndicatorMADown_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CROSSDN_[Source],[$Indicator$MA_[MAType]_[Source]_[Data],[LookBack]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter sourceParameter = new FunctionParameter();
            sourceParameter.ArName = Arabic.IndicatorSource;
            sourceParameter.EnName = "Indicator Source";
            sourceParameter.Value = "";
            sourceParameter.DataType = FunctionParameter.ParameterType.DataArray;
            sourceParameter.NeedIgnoreSourceFromIndicator = true;
            functionInfo.Parameters.Add(sourceParameter);
            FunctionParameter movingAveWhichTakesDataParameter = new FunctionParameter();
            movingAveWhichTakesDataParameter.ArName = Arabic.DataValues_1;
            movingAveWhichTakesDataParameter.EnName = "Data";
            movingAveWhichTakesDataParameter.Value = "";
            movingAveWhichTakesDataParameter.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(movingAveWhichTakesDataParameter);
            FunctionParameter lookBackParameter = new FunctionParameter();
            lookBackParameter.ArName = Arabic.LookBack;
            lookBackParameter.EnName = "Look Back";
            lookBackParameter.Value = "1";
            lookBackParameter.DataType = FunctionParameter.ParameterType.Integer;
            lookBackParameter.MinValue = "0";
            lookBackParameter.MaxValue = "50";
            functionInfo.Parameters.Add(lookBackParameter);
            return functionInfo;
        }

        /// <summary>
        /// EnteringChannel has four slots: indicator source, upper band and middle band (all
        /// DataArray), plus a 0..50 Look Back. Four template names, X, Y, Z and W, pair with those
        /// slots in that order. Its equation text is the same as Cross's.
        /// </summary>
        FunctionInfo CreateEnteringChannelFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "EnteringChannel";
            functionInfo.EnName = "EnteringChannel";
            functionInfo.ArName = Arabic.EnteringChannel;
            functionInfo.EnDescription = "A function that says that the  current price is above the upper band && the previous price is bellow the upper band";
            functionInfo.ArDescription = Arabic.EnteringChannel_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CROSS_[X(0)],[Y(0)],[Z]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            template.Parameters.Add("W");
            functionInfo.FormulaTemplate = template;
            FunctionParameter indicatorSourceParameter = new FunctionParameter();
            indicatorSourceParameter.ArName = Arabic.IndicatorSource;
            indicatorSourceParameter.EnName = "Indicator Source";
            indicatorSourceParameter.Value = "";
            indicatorSourceParameter.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(indicatorSourceParameter);
            FunctionParameter upperBandParameter = new FunctionParameter();
            upperBandParameter.ArName = Arabic.UpperBand;
            upperBandParameter.EnName = "Upper Band";
            upperBandParameter.Value = "";
            upperBandParameter.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(upperBandParameter);
            FunctionParameter middleBandParameter = new FunctionParameter();
            middleBandParameter.ArName = Arabic.MiddleBand;
            middleBandParameter.EnName = "Middle Band";
            middleBandParameter.Value = "";
            middleBandParameter.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(middleBandParameter);
            // Look Back is the fourth slot here. A call must therefore supply all three series
            // before the count, or the count is checked against a DataArray slot.
            FunctionParameter lookBackParameter = new FunctionParameter();
            lookBackParameter.ArName = Arabic.LookBack;
            lookBackParameter.EnName = "Look Back";
            lookBackParameter.Value = "1";
            lookBackParameter.DataType = FunctionParameter.ParameterType.Integer;
            lookBackParameter.MinValue = "0";
            lookBackParameter.MaxValue = "50";
            functionInfo.Parameters.Add(lookBackParameter);
            return functionInfo;
        }

        /// <summary>
        /// ExitingChannel uses the same four slots and X/Y/Z/W names as EnteringChannel. Its
        /// equation is written with LOW, UPPER and LOOKBACK tokens under the A_CROSSDN_ form.
        /// </summary>
        FunctionInfo CreateExitingChannelFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "ExitingChannel";
            functionInfo.EnName = "ExitingChannel";
            functionInfo.ArName = Arabic.ExitingChannel;
            functionInfo.EnDescription = "A function that says that the current price is bellow the upper band && the previous price is above the upper band ";
            functionInfo.ArDescription = Arabic.ExitingChannel_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CROSSDN_[LOW],[UPPER],[LOOKBACK]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            template.Parameters.Add("W");
            functionInfo.FormulaTemplate = template;
            FunctionParameter indicatorSourceParameter = new FunctionParameter();
            indicatorSourceParameter.ArName = Arabic.IndicatorSource;
            indicatorSourceParameter.EnName = "Indicator Source";
            indicatorSourceParameter.Value = "";
            indicatorSourceParameter.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(indicatorSourceParameter);
            FunctionParameter upperBandParameter = new FunctionParameter();
            upperBandParameter.ArName = Arabic.UpperBand;
            upperBandParameter.EnName = "Upper Band";
            upperBandParameter.Value = "";
            upperBandParameter.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(upperBandParameter);
            FunctionParameter middleBandParameter = new FunctionParameter();
            middleBandParameter.ArName = Arabic.MiddleBand;
            middleBandParameter.EnName = "Middle Band";
            middleBandParameter.Value = "";
            middleBandParameter.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(middleBandParameter);
            FunctionParameter lookBackParameter = new FunctionParameter();
            lookBackParameter.ArName = Arabic.LookBack;
            lookBackParameter.EnName = "Look Back";
            lookBackParameter.Value = "1";
            lookBackParameter.DataType = FunctionParameter.ParameterType.Integer;
            lookBackParameter.MinValue = "0";
            lookBackParameter.MaxValue = "50";
            functionInfo.Parameters.Add(lookBackParameter);
            return functionInfo;
        }

        /// <summary>
        /// InsideChannel's equation chains an A_CROSSDN_ test with "A_AND_" and an A_EXP_
        /// expression built from nested NReplaceGreater and NReplaceSmaller calls over high, low
        /// and band tokens. It has three DataArray slots and no look-back slot: indicator source,
        /// upper band, and lower band (held in the variable middleBandParameter).
        /// </summary>
        FunctionInfo CreateInsideChannelFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "InsideChannel";
            functionInfo.EnName = "InsideChannel";
            functionInfo.ArName = Arabic.InsideChannel;
            functionInfo.EnDescription = "A function that says that the price is inside the channel the last observation is bellow the highest band and the previous ones are between";
            functionInfo.ArDescription = Arabic.InsideChannel_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CROSSDN_[HIGH],[HIGHER],[LOOKBACK] A_AND_A_EXP_[NReplaceGreater([HIGH],[UPPER],[LOOKBACK])]_[NReplaceSmaller([LOW],[LOWER],[LOOKBACK])]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter indicatorSourceParameter = new FunctionParameter();
            indicatorSourceParameter.ArName = Arabic.IndicatorSource1;
            indicatorSourceParameter.EnName = "Indicator Source";
            indicatorSourceParameter.Value = "";
            indicatorSourceParameter.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(indicatorSourceParameter);
            FunctionParameter upperBandParameter = new FunctionParameter();
            upperBandParameter.ArName = Arabic.UpperBand;
            upperBandParameter.EnName = "Upper Band";
            upperBandParameter.Value = "";
            upperBandParameter.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(upperBandParameter);
            FunctionParameter middleBandParameter = new FunctionParameter();
            middleBandParameter.ArName = Arabic.LowerBand;
            middleBandParameter.EnName = "LowerBand";
            middleBandParameter.Value = "";
            middleBandParameter.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(middleBandParameter);
            return functionInfo;
        }

        /// <summary>
        /// OutsideChannel also has three DataArray slots, but ordered source, lower band, upper
        /// band, which reverses InsideChannel's band order. Callers must therefore swap the band
        /// arguments between the two functions. Its tokens containing "NMAX" take the NMAX branch
        /// in CreateFunctionFormula.
        /// </summary>
        FunctionInfo CreateOutsideChannelFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "OutsideChannel";
            functionInfo.EnName = "OutsideChannel";
            functionInfo.ArName = Arabic.OutsideChannel;
            functionInfo.EnDescription = "A function that says that the price is outside the channel the last observation is above the upper band and the previous ones are between";
            functionInfo.ArDescription = Arabic.OutsideChannel_1;
            functionInfo.EnCategoryName = "Analysis Tools";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CROSSUP_[NMAX([HIGH],[LEVLOW])],[UPLEVHIGH],[LOOKBACK] A_AND_A_EXP_[NReplaceSmaller([HIGH],[UPLEVHIGH],[LOOKBACK])]_[NReplaceGreater([NMAX([HIGH],[LEVLOW])],[UPLEVHIGH],[LOOKBACK])]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            template.Parameters.Add("Z");
            functionInfo.FormulaTemplate = template;
            FunctionParameter indicatorSourceParameter = new FunctionParameter();
            indicatorSourceParameter.ArName = Arabic.IndicatorSource1;
            indicatorSourceParameter.EnName = "Indicator Source";
            indicatorSourceParameter.Value = "";
            indicatorSourceParameter.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(indicatorSourceParameter);
            FunctionParameter upperBandParameter = new FunctionParameter();
            upperBandParameter.ArName = Arabic.LowerBand;
            upperBandParameter.EnName = "LowerBand";
            upperBandParameter.Value = "";
            upperBandParameter.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(upperBandParameter);
            FunctionParameter middleBandParameter = new FunctionParameter();
            middleBandParameter.ArName = Arabic.UpperBand;
            middleBandParameter.EnName = "Upper Band";
            middleBandParameter.Value = "";
            middleBandParameter.DataType = FunctionParameter.ParameterType.DataArray;
            functionInfo.Parameters.Add(middleBandParameter);
            return functionInfo;
        }

        #endregion Analysis Tools Category Functions

        #region Math Category Functions

        /// <summary>
        /// Assembles the Math category from 12 functions. Its EnName "Math" equals the
        /// EnCategoryName each Math factory sets, which is the string IsMathFunction compares
        /// against.
        /// </summary>
        FunctionCategory CreateMathCategory()
        {
            FunctionCategory functionCategory = new FunctionCategory();
            functionCategory.ArName = Arabic.MathFunctions;
            functionCategory.EnName = "Math";
            // Every Math entry takes a NumberOrDataArray first argument, so either a numeric
            // literal or a field name is accepted. Log, Power and Round have a Double second slot
            // that must be numeric, while Max and Min accept either kind in both slots.
            functionCategory.Functions.Add(CreateAbsFunction()); // (Abs function)
            functionCategory.Functions.Add(CreateCeilingFunction()); // (Ceiling function)
            functionCategory.Functions.Add(CreateExpFunction()); // (Exponent function)
            functionCategory.Functions.Add(CreateFloorFunction()); // (Floor function)
            functionCategory.Functions.Add(CreateLogFunction()); // (Log function)
            functionCategory.Functions.Add(CreateLog10Function()); // (Log10 function)
            functionCategory.Functions.Add(CreatePowerFunction()); // (Power function)
            functionCategory.Functions.Add(CreateRoundFunction()); // (Round function)
            functionCategory.Functions.Add(CreateSignFunction()); // (Sign function)
            functionCategory.Functions.Add(CreateSqrtFunction()); // (Square root function)
            functionCategory.Functions.Add(CreateMaxFunction()); // (Max function)
            functionCategory.Functions.Add(CreateMinFunction()); // (Min function)
            return functionCategory;
        }

        /// <summary>
        /// Abs has one NumberOrDataArray slot, mapped to X in "A_ABS_[X]". IsValidFunction accepts
        /// a numeric literal there, or a field name the caller's delegate approves.
        /// </summary>
        FunctionInfo CreateAbsFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "Abs";
            functionInfo.EnName = "Absolute value";
            functionInfo.ArName = Arabic.Absolutevalue;
            functionInfo.EnDescription = "Returns the absolute value of the real number.";
            functionInfo.ArDescription = Arabic.Returns_the_absolute_value_of_the_real_number_;
            functionInfo.EnCategoryName = "Math";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_ABS_[X]";
            template.Parameters.Add("X");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.NumberValue;
            first.EnName = "Real number";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.NumberOrDataArray;
            functionInfo.Parameters.Add(first);
            return functionInfo;
        }

        /// <summary>
        /// Ceiling has the same single-slot shape as Abs and uses the A_CEILING_ form.
        /// </summary>
        FunctionInfo CreateCeilingFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "Ceiling";
            functionInfo.EnName = "Ceiling";
            functionInfo.ArName = Arabic.Ceiling;
            functionInfo.EnDescription = "Returns the smallest integer greater than or equal to the specified real number.";
            functionInfo.ArDescription = Arabic.Returns_the_smallest_integer_greater_than_or_equal_to_the_specified_real_number_;
            functionInfo.EnCategoryName = "Math";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_CEILING_[X]";
            template.Parameters.Add("X");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.NumberValue;
            first.EnName = "Real number";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.NumberOrDataArray;
            functionInfo.Parameters.Add(first);
            return functionInfo;
        }

        /// <summary>
        /// Exp has one slot, labelled as the power for e, mapped to X in "A_EXP_[X]". The A_EXP_
        /// prefix also appears inside the channel templates above.
        /// </summary>
        FunctionInfo CreateExpFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "Exp";
            functionInfo.EnName = "Exponent";
            functionInfo.ArName = Arabic.Exponent;
            functionInfo.EnDescription = "Returns e raised to the specified power.";
            functionInfo.ArDescription = Arabic.Returns_e_raised_to_the_specified_power_;
            functionInfo.EnCategoryName = "Math";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_EXP_[X]";
            template.Parameters.Add("X");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.Power;
            first.EnName = "Number specifying a power";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.NumberOrDataArray;
            functionInfo.Parameters.Add(first);
            return functionInfo;
        }

        /// <summary>
        /// Floor has a single NumberOrDataArray slot and uses the A_FLOOR_ form.
        /// </summary>
        FunctionInfo CreateFloorFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "Floor";
            functionInfo.EnName = "Floor";
            functionInfo.ArName = Arabic.Floor;
            functionInfo.EnDescription = "Returns the largest integer less than or equal to the specified real number.";
            functionInfo.ArDescription = Arabic.Returns_the_largest_integer_less_than_or_equal_to_the_specified_real_number_;
            functionInfo.EnCategoryName = "Math";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_FLOOR_[X]";
            template.Parameters.Add("X");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.NumberValue;
            first.EnName = "Real number";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.NumberOrDataArray;
            functionInfo.Parameters.Add(first);
            return functionInfo;
        }

        /// <summary>
        /// Log has two template names, X and Base, paired with the number slot and a Double Base
        /// slot. Example: "Log(Close, 2)" maps X=Close and Base=2. "Log(Close)" leaves Base at this
        /// slot's empty default "".
        /// </summary>
        FunctionInfo CreateLogFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "Log";
            functionInfo.EnName = "Logarithm";
            functionInfo.ArName = Arabic.Logarithm;
            functionInfo.EnDescription = "Returns the logarithm of a specified base.";
            functionInfo.ArDescription = Arabic.Returns_the_logarithm_of_a_specified_base_;
            functionInfo.EnCategoryName = "Math";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_LOG_[X],[Base]";
            template.Parameters.Add("X");
            template.Parameters.Add("Base");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.NumberValue;
            first.EnName = "Real number";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.NumberOrDataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.Base;
            second.EnName = "Base";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(second);
            return functionInfo;
        }

        /// <summary>
        /// Log10 shares its EnName "Logarithm" and its ArName with Log. Only the Name "Log10" and
        /// the single-slot A_LOG10_ form tell them apart.
        /// </summary>
        FunctionInfo CreateLog10Function()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "Log10";
            functionInfo.EnName = "Logarithm";
            functionInfo.ArName = Arabic.Logarithm;
            functionInfo.EnDescription = "Returns the base 10 logarithm of a specified number.";
            functionInfo.ArDescription = Arabic.Returns_the_base_10_logarithm_of_a_specified_number_;
            functionInfo.EnCategoryName = "Math";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_LOG10_[X]";
            template.Parameters.Add("X");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.NumberValue;
            first.EnName = "Real number";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.NumberOrDataArray;
            functionInfo.Parameters.Add(first);
            return functionInfo;
        }

        /// <summary>
        /// In Power, X is the base (a number or a field) and Y is a Double exponent. Example:
        /// "Power(Close, 2)" maps X=Close and Y=2. IsValidFunction rejects "Power(Close, High)"
        /// because the second slot is Double and "High" is not numeric.
        /// </summary>
        FunctionInfo CreatePowerFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "Power";
            functionInfo.EnName = "Power";
            functionInfo.ArName = Arabic.Power;
            functionInfo.EnDescription = "Returns a specified number raised to the specified power.";
            functionInfo.ArDescription = Arabic.PowerFunction;
            functionInfo.EnCategoryName = "Math";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_POWER_[X],[Y]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.NumberValue;
            first.EnName = "Real number";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.NumberOrDataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.Power;
            second.EnName = "Power exponent";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(second);
            return functionInfo;
        }

        /// <summary>
        /// Round maps X to the number and Digits to a Double "Number of decimal places". Because
        /// that slot is Double rather than Integer with bounds, the digit count gets only the
        /// numeric check, not a range check.
        /// </summary>
        FunctionInfo CreateRoundFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "Round";
            functionInfo.EnName = "Round";
            functionInfo.ArName = Arabic.Round;
            functionInfo.EnDescription = "Rounds a real number to a specified number of decimal places.";
            functionInfo.ArDescription = Arabic.Rounds_a_real_number_to_a_specified_number_of_decimal_places_;
            functionInfo.EnCategoryName = "Math";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_ROUND_[X],[Digits]";
            template.Parameters.Add("X");
            template.Parameters.Add("Digits");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.NumberValue;
            first.EnName = "Real number";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.NumberOrDataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.NumberOfDecimalPlaces;
            second.EnName = "Number of decimal places";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.Double;
            functionInfo.Parameters.Add(second);
            return functionInfo;
        }

        /// <summary>
        /// Sign has a single NumberOrDataArray slot and uses the A_SIGN_ form.
        /// </summary>
        FunctionInfo CreateSignFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "Sign";
            functionInfo.EnName = "Sign";
            functionInfo.ArName = Arabic.Sign;
            functionInfo.EnDescription = @"Determines the sign for a real number (1, 0 ,-1 ). if X is larger 
then Y it is 1, if it is equal it is 0, else it is -1";
            functionInfo.ArDescription = Arabic.Determines_the_sign_for_a_real_number_1__0_____1_____if_X_is_larger_then_Y_it_is_1__if_it_is_equal_it_is_0__else_it_is___1;
            functionInfo.EnCategoryName = "Math";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_SIGN_[X]";
            template.Parameters.Add("X");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.NumberValue;
            first.EnName = "Real number";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.NumberOrDataArray;
            functionInfo.Parameters.Add(first);
            return functionInfo;
        }

        /// <summary>
        /// Sqrt has a single NumberOrDataArray slot and uses the A_SQRT_ form.
        /// </summary>
        FunctionInfo CreateSqrtFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "Sqrt";
            functionInfo.EnName = "Square root";
            functionInfo.ArName = Arabic.Squareroot;
            functionInfo.EnDescription = "Returns the square root of a specified number.";
            functionInfo.ArDescription = Arabic.Returns_the_square_root_of_a_specified_number_;
            functionInfo.EnCategoryName = "Math";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_SQRT_[X]";
            template.Parameters.Add("X");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.NumberValue;
            first.EnName = "Real number";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.NumberOrDataArray;
            functionInfo.Parameters.Add(first);
            return functionInfo;
        }

        /// <summary>
        /// Max and Min are the two Math functions whose second slot is also NumberOrDataArray. Both
        /// arguments may be literals or fields, as in "Max(High, 0)".
        /// </summary>
        FunctionInfo CreateMaxFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "Max";
            functionInfo.EnName = "Max";
            functionInfo.ArName = Arabic.Max;
            functionInfo.EnDescription = "Returns the larger of two specified numbers.";
            functionInfo.ArDescription = Arabic.Returns_the_larger_of_two_Specified_numbers;
            functionInfo.EnCategoryName = "Math";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_MAX_[X],[Y]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.NumberValue;
            first.EnName = "Real number";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.NumberOrDataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.NumberValue_1;
            second.EnName = "Real number";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.NumberOrDataArray;
            functionInfo.Parameters.Add(second);
            return functionInfo;
        }

        /// <summary>
        /// Min matches Max slot for slot and uses the A_MIN_ form.
        /// </summary>
        FunctionInfo CreateMinFunction()
        {
            FunctionInfo functionInfo = new FunctionInfo();
            functionInfo.Name = "Min";
            functionInfo.EnName = "Min";
            functionInfo.ArName = Arabic.Min;
            functionInfo.EnDescription = "Returns the smaller of two Specified numbers";
            functionInfo.ArDescription = Arabic.Returns_the_smaller_of_two_Specified_numbers;
            functionInfo.EnCategoryName = "Math";
            FormulaTemplate template = new FormulaTemplate();
            template.Equation = "A_MIN_[X],[Y]";
            template.Parameters.Add("X");
            template.Parameters.Add("Y");
            functionInfo.FormulaTemplate = template;
            FunctionParameter first = new FunctionParameter();
            first.ArName = Arabic.NumberValue;
            first.EnName = "Real number";
            first.Value = "";
            first.DataType = FunctionParameter.ParameterType.NumberOrDataArray;
            functionInfo.Parameters.Add(first);
            FunctionParameter second = new FunctionParameter();
            second.ArName = Arabic.NumberValue_1;
            second.EnName = "Real number";
            second.Value = "";
            second.DataType = FunctionParameter.ParameterType.NumberOrDataArray;
            functionInfo.Parameters.Add(second);
            return functionInfo;
        }

        #endregion Math Category Functions

        #endregion Load Functions

        #region Properties

        //Single Instance for the Available Functions
        public static AvailableTechnicalFunctions Instance
        {
            // The first read of Instance runs the private constructor, and later reads return the
            // same object. That object starts with an empty catalogue, and Init must be called
            // before name lookups can succeed.
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new AvailableTechnicalFunctions();
                }
                return m_Instance;
            }
        }

        #endregion Properties

        // Constructor.
        private AvailableTechnicalFunctions()
        {
            // Keys.Init runs once, when the single instance is first built, before the empty
            // category list is created.
            Keys.Init();
            this.m_FunctionCategoriesList = new FunctionCategoriesList();
        }

        // Initialize.
        public void Init()
        {
            // Loads both categories. Until this has run, name lookups return null and
            // IsValidFunction rejects every call except the "Indicator" form, which does not use
            // the catalogue.
            this.LoadTechnicalFunctions();
        }

        // clear Functions.
        private void ClearFunctions()
        {
            // Empties the catalogue in place. Afterwards lookups find nothing until Init reloads
            // it.
            this.m_FunctionCategoriesList.Clear();
        }

        // Get all functions.
        public FunctionCategory[] GetAllFunctions()
        {
            // Returns the loaded categories as an array, Analysis Tools before Math once Init has
            // run.
            return this.m_FunctionCategoriesList.ToArray();
        }

        public FunctionCategory[] GetByCategory(string category)
        {
            // The category is fetched through FunctionCategoriesList's string indexer and wrapped
            // in a one-element array. Callers get the same array shape as from GetAllFunctions.
            return new FunctionCategory[] { this.m_FunctionCategoriesList[category] };
        }

        // Get Available Function by name.
        public FunctionInfo GetAvailableFunctionByName(string functionName, string category)
        {
            // Looks a function up inside one named category. The category comes from the list's
            // string indexer, and the function is returned only when that category's Functions
            // contains the name. Any exception raised along the way is logged through ServerLogger
            // and turned into null, so a missing name and a failed lookup look the same to the
            // caller.
            try
            {
                FunctionCategory functionCategory = this.m_FunctionCategoriesList[category];
                if ((category != null) && (functionCategory.Functions.Contains(functionName)))
                {
                    return functionCategory.Functions[functionName];
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Resolves a function by name across all categories, accepting either a bare name or a
        /// whole call. Example: "  Cross(Close, SMA, 1) " is trimmed, '(' is found at index 5, and
        /// only the name before it is kept. The first entry in category order whose
        /// FunctionInfo.Equals accepts the string is returned.
        /// </summary>
        public FunctionInfo GetAvailableFunctionByName(string functionName)
        {
            // Null or empty input returns null without scanning.
            if (functionName == null || functionName == string.Empty)
            {
                return null;
            }

            functionName = functionName.Trim();
            // Without a '(', the trimmed input is used as the name as it stands.
            int indexOfBrace = functionName.IndexOf('(');
            if (indexOfBrace != -1)
            {
                // The name part before '(' is trimmed again, so spaces between the name and the
                // brace do not affect the match.
                functionName = StringSearchUtil.SubString(functionName, 0, indexOfBrace - 1).Trim();
            }
            // This is a linear scan over every function in both categories. An unknown name costs
            // a full pass and ends in null.
            foreach (FunctionCategory category in this.m_FunctionCategoriesList)
            {
                foreach (FunctionInfo functionInfo in category.Functions)
                {
                    if (functionInfo.Equals(functionName))
                    {
                        return functionInfo;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Validates one call string against the catalogue, using the caller's delegate to judge
        /// field names. A call without parentheses is valid when its name is known. With
        /// parentheses, the arguments are split and checked slot by slot. The name "Indicator", in
        /// any letter case, is handled separately without the catalogue.
        /// </summary>
        public bool IsValidFunction(string functionCall, DelegateIsValidField IsValidField)
        {
            if (string.IsNullOrEmpty(functionCall))
                return false;
            string[] functionParameters = null;
            string functionName = string.Empty;
            int indexOfBrace = functionCall.IndexOf('(');
            if (indexOfBrace > -1)
            {
                functionName = StringSearchUtil.SubString(functionCall, 0, indexOfBrace - 1).Trim();
                // GetCloseBraceIndex is started at the opening brace, and the text between the two
                // braces is what SplitArguments divides into arguments.
                int closeBraceIndex = StringSearchUtil.GetCloseBraceIndex('(', indexOfBrace, functionCall);
                functionParameters = StringSearchUtil.SplitArguments(StringSearchUtil.SubString(functionCall, indexOfBrace + 1, closeBraceIndex - 1));
            }
            else
            {
                functionName = functionCall;
            }
            // Input such as "(x)" leaves an empty name and is rejected here.
            if (string.IsNullOrEmpty(functionName))
            {
                return false;
            }
            // An Indicator call needs exactly two arguments: a name that
            // AvailableTechnicalIndicators recognises, and a numeric second value whose integer
            // form has an absolute value of at most 10. "Indicator" with no parentheses fails
            // because there are no arguments to check.
            if (string.Equals(functionName, "Indicator", StringComparison.OrdinalIgnoreCase))
            {
                if (functionParameters == null)
                {
                    return false;
                }
                if (functionParameters.Length != 2)
                {
                    return false;
                }
                if (!AvailableTechnicalIndicators.Instance.IsValidIndicatorName(functionParameters[0]))
                {
                    return false;
                }
                // Math.Abs bounds the offset in both directions. Example: "-10" and "10" pass,
                // while "11" and "-11" fail.
                if (!ConversionUtils.IsNumeric(functionParameters[1]) || Math.Abs(ConversionUtils.ToInt(functionParameters[1])) > 10)
                {
                    return false;
                }
                return true;
            }
            else
            {
                // Every other name must resolve in the catalogue, so an unknown name fails before
                // any argument is examined.
                FunctionInfo available = this.GetAvailableFunctionByName(functionName);
                if (available == null)
                {
                    return false;
                }
                if (functionParameters != null)
                {
                    // Fewer arguments than slots are allowed, because CreateFunctionFormula fills
                    // missing ones from stored slot values; more arguments than slots fail.
                    // Example: "Cross(Close, SMA)" passes this check, while "Cross(Close, SMA, 1,
                    // 2)" fails it.
                    if (functionParameters.Length > available.Parameters.Count)
                    {
                        return false;
                    }
                    for (int i = 0; i < functionParameters.Length; i++)
                    {
                        // Number, Double and Integer slots get the same treatment. The trimmed
                        // argument must be numeric, and a range check follows only when both
                        // bounds are set.
                        if (available.Parameters[i].DataType == FunctionParameter.ParameterType.Number ||
                            available.Parameters[i].DataType == FunctionParameter.ParameterType.Double ||
                            available.Parameters[i].DataType == FunctionParameter.ParameterType.Integer)
                        {
                            if (!ConversionUtils.IsNumeric(functionParameters[i].Trim()))
                            {
                                return false;
                            }

                            if (!string.IsNullOrEmpty(available.Parameters[i].MinValue) &&
                                !string.IsNullOrEmpty(available.Parameters[i].MaxValue))
                            {
                                // Example: the Look Back bounds "0" and "50" become 0 and 50, so
                                // "50" passes while "51" or "-1" fails.
                                double value = ConversionUtils.ToDouble(functionParameters[i]);
                                double minValue = ConversionUtils.ToDouble(available.Parameters[i].MinValue);
                                double maxValue = ConversionUtils.ToDouble(available.Parameters[i].MaxValue);

                                if (value < minValue || value > maxValue)
                                {
                                    return false;
                                }
                            }
                        }
                        else if (available.Parameters[i].DataType == FunctionParameter.ParameterType.DataArray)
                        {
                            // A DataArray argument is judged only by the caller's IsValidField
                            // delegate. This class keeps no list of field names of its own.
                            if (!IsValidField(functionParameters[i]))
                            {
                                return false;
                            }
                        }
                        else if (available.Parameters[i].DataType == FunctionParameter.ParameterType.NumberOrDataArray)
                        {
                            // A NumberOrDataArray argument may be either a numeric literal or
                            // anything the delegate accepts. Because of the short-circuit &&, a
                            // numeric literal is never passed to the delegate.
                            if (!ConversionUtils.IsNumeric(functionParameters[i].Trim()) && !IsValidField(functionParameters[i]))
                            {
                                return false;
                            }
                        }
                    }
                }
                // Reaching this point means every supplied argument passed its slot's test. An
                // argument whose slot type matches none of the branches above passes unchecked.
                return true;
            }
        }

        /// <summary>
        /// Check if the function category is Math or not
        /// </summary>
        /// <param name="functionCall"></param>
        /// <returns></returns>
        public bool IsMathFunction(string functionCall)
        {
            // Classifies a call as Math by resolving its name (the text before any '(') and
            // comparing the function's EnCategoryName with "Math". Empty input and unknown names
            // give false, and the arguments are not validated here.
            if (string.IsNullOrEmpty(functionCall))
                return false;
            string functionName = string.Empty;
            int indexOfBrace = functionCall.IndexOf('(');
            if (indexOfBrace > -1)
            {
                functionName = StringSearchUtil.SubString(functionCall, 0, indexOfBrace - 1).Trim();
                int closeBraceIndex = StringSearchUtil.GetCloseBraceIndex('(', indexOfBrace, functionCall);
                string[] functionParameters = StringSearchUtil.SplitArguments(StringSearchUtil.SubString(functionCall, indexOfBrace + 1, closeBraceIndex - 1));
            }
            else
            {
                functionName = functionCall;
            }
            if (string.IsNullOrEmpty(functionName))
            {
                return false;
            }

            // The name goes through the all-category lookup, so the answer also depends on Init
            // having loaded the catalogue.
            FunctionInfo functionInfo = GetAvailableFunctionByName(functionName);
            if (functionInfo == null)
            {
                return false;
            }
            // The comparison is an exact, case-sensitive string match against "Math".
            return functionInfo.EnCategoryName == "Math";
        }

        // Update FunctionInfo Parameters
        public FunctionInfo UpdateFunctionParamters(FunctionInfo functionInfo, string functionText)
        {

            // Copies the arguments of the first function call found in functionText into
            // functionInfo's parameter Values, by position, and returns the same object it was
            // given. Extra arguments are ignored, and slots without a matching argument keep their
            // current Value. Returns null when functionText contains no call.
            KeyValuePair<int, int> nextFunction = StringSearchUtil.GetNextFunctionIndex(functionText, 0);

            // The loop body returns on its first pass, so only the first call in the text is used.
            while (nextFunction.Key != -1)
            {
                // The '(' is searched from the call's start index, and the argument text runs up
                // to just before the end index that GetNextFunctionIndex reported.
                int indexOfBrace = functionText.IndexOf('(', nextFunction.Key);

                string[] functionParameters = StringSearchUtil.SplitArguments(StringSearchUtil.SubString(functionText, indexOfBrace + 1, nextFunction.Value - 1));

                for (int i = 0; i < functionInfo.Parameters.Count; i++)
                {
                    // Example: a three-slot Cross given "Cross(Open, High)" gets the Values "Open"
                    // and "High" in slots one and two, while its Look Back keeps "1". These stored
                    // Values are what CreateFunctionFormula later falls back to.
                    if (functionParameters.Length > i)
                        functionInfo.Parameters[i].Value = functionParameters[i];
                }
                return functionInfo;
            }
            return null;
        }

        // create function formula.
        public string CreateFunctionFormula(FunctionInfo function, string[] values)
        {
            // Expands one function into its server formula text. It first maps each template
            // parameter name to a value: the caller's argument at the same index, trimmed, or the
            // function slot's stored Value when the caller gave fewer arguments. It then finds the
            // bracketed variables in the equation and rewrites them from last to first. Example
            // for Cross with values ["Close", "SMA"]: X=Close, Y=SMA, and Z falls back to the Look
            // Back Value, "1" unless UpdateFunctionParamters changed it.
            Dictionary<string, string> templateValues = new Dictionary<string, string>();
            for (int i = 0; i < function.FormulaTemplate.Parameters.Count; i++)
            {
                // The fallback indexes function.Parameters with the template index, so template
                // names and slots must line up one to one. Dictionary.Add throws if a template
                // lists the same name twice.
                if (values.Length <= i)
                    templateValues.Add(function.FormulaTemplate.Parameters[i], function.Parameters[i].Value);
                else
                    templateValues.Add(function.FormulaTemplate.Parameters[i], values[i].Trim());
            }

            // Rewriting works on a local copy of the equation string, so the stored template is
            // left unchanged for later calls.
            string formulaTemplate = function.FormulaTemplate.Equation;
            char[] splitter = { '[', ']' };
            // SearchTextForVariables is given '[' and ']' as delimiters. Each result pairs a
            // variable's text (Key) with its start offset in the equation (Value), as the Remove
            // call below uses them.
            KeyValuePair<string, int>[] searchInput = StringSearchUtil.SearchTextForVariables(formulaTemplate, splitter);

            // Walking the matches backwards keeps earlier offsets valid, because removing and
            // inserting text shifts only what follows. Example: with matches at offsets 9 and 17,
            // rewriting offset 17 first leaves offset 9 still pointing at its variable.
            for (int i = searchInput.Length - 1; i >= 0; i--)
            {
                KeyValuePair<string, int> currentPair = searchInput[i];
                string replcedText = currentPair.Key;

                // The variable's original text is cut out here. The rewritten text is inserted at
                // the same offset at the end of this pass.
                formulaTemplate = formulaTemplate.Remove(currentPair.Value, replcedText.Length);

                // Each pass handles the first '['…']' pair left in the variable text and replaces
                // it. The loop ends when no '[' remains.
                while (replcedText.IndexOf('[') != -1)
                {
                    int firstIndex = replcedText.IndexOf('[');
                    // lastIndex is one past the first ']', so tempValidateData includes both
                    // brackets, as in "[Y]". That bracketed text is the key used with
                    // templateValues.
                    int lastIndex = replcedText.IndexOf(']') + 1;
                    string tempValidateData = replcedText.Substring(firstIndex, lastIndex - firstIndex);

                    //Check validate data for Above/Below Indicator By Value function
                    if (tempValidateData.Contains("NMAX"))
                    {
                        string tempStr = tempValidateData;
                        // The lookup key is the token up to and including "NMAX". The number
                        // written after "NMAX", up to the ']', is then read.
                        tempValidateData = tempValidateData.Substring(0, tempValidateData.IndexOf("NMAX")) + "NMAX";
                        double parameterValue = ConversionUtils.ToDouble(templateValues[tempValidateData]);
                        firstIndex = tempStr.IndexOf("NMAX") + 4;
                        lastIndex = tempStr.IndexOf(']');
                        double maxValue = ConversionUtils.ToDouble(tempStr.Substring(firstIndex, lastIndex - firstIndex));
                        // The looked-up value and the written number are added, and the sum
                        // replaces the whole token. Example: a mapped value of 10 and a written
                        // number of 2.5 give "12.5".
                        string maxString = ConversionUtils.ToString(parameterValue + maxValue);
                        replcedText = replcedText.Replace(tempStr, maxString);
                    }
                    else if (tempValidateData.Contains("NMIN"))
                    {
                        string tempValidate1 = tempValidateData;
                        // The NMIN branch follows the NMAX shape. The lookup key ends at "NMIN", a
                        // number is read from a fixed offset after "NMIN" up to the ']', and the
                        // sum of the two values replaces the token.
                        tempValidateData = tempValidateData.Substring(0, tempValidateData.IndexOf("NMIN")) + "NMIN";
                        double parameterValue = ConversionUtils.ToDouble(templateValues[tempValidateData]);
                        firstIndex = tempValidate1.IndexOf("NMIN") + 5;
                        lastIndex = tempValidate1.IndexOf(']');
                        double minValue = ConversionUtils.ToDouble(tempValidate1.Substring(firstIndex, lastIndex - firstIndex));
                        string minString = ConversionUtils.ToString(parameterValue + minValue);
                        replcedText = replcedText.Replace(tempValidate1, minString);
                    }
                    else
                    {
                        // A plain token is replaced by its mapped value. A token with no entry in
                        // templateValues makes the dictionary indexer throw KeyNotFoundException,
                        // which this method does not catch.
                        string val = templateValues[tempValidateData]; // Replace indicator parameter with actual value.
                        replcedText = replcedText.Replace(tempValidateData, val);
                    }

                }
                // After substitution, text with exactly one underscore, a numeric first part and a
                // second part starting with the literal prefix compared on the next line is
                // reduced to that number alone.
                string[] variableParts = replcedText.Split('_');
                if (variableParts.Length == 2 && ConversionUtils.IsNumeric(variableParts[0]) && variableParts[1].StartsWith("NSESKXJNVaVTiFkDaKeLlqGNqKOea0EscQqZyUGnNNVPWCysOgr8"))
                {
                    replcedText = variableParts[0];
                }
                // The rewritten variable goes back at the offset it was removed from, so text
                // outside the matched variables is unchanged.
                formulaTemplate = formulaTemplate.Insert(currentPair.Value, replcedText);// Insert new text after replacing else.
            }
            // The result is the equation with every matched variable rewritten. The function's
            // stored parameter Values are not modified here.
            return formulaTemplate; // Return Formula.
        }

        /// <summary>
        /// Convert the formula from it's Server representation to it's Client representation
        /// </summary>
        /// <param name="text">The formula text to be converted</param>
        /// <returns>The new formula after being converted from server to client repsentation</returns>
        public string ConvertFormulaToClientFormat(string text)
        {
            // Scans the text variable by variable and rewrites only those containing "$Indicator".
            // Each one is passed to AvailableTechnicalIndicators.ConvertServerToClientFormat and
            // the result is spliced in place. All other variables, including the moving-average
            // tokens the CrossIndicatorMA templates emit once converted, are handled by that check
            // alone.
            KeyValuePair<int, int> nextVariableIndex = StringSearchUtil.GetNextVarIndex(text, 0);
            while (nextVariableIndex.Key != -1)
            {
                // GetNextVarIndex returns start and end indices. The variable text between them is
                // trimmed before the "$Indicator" test.
                string nextVariable = StringSearchUtil.SubString(text, nextVariableIndex.Key, nextVariableIndex.Value).Trim();

                int searchStart = 0;
                if (nextVariable.Contains("$Indicator"))
                {
                    string equation = AvailableTechnicalIndicators.Instance.ConvertServerToClientFormat(nextVariable);
                    // The Remove length is end - start + 1, so the end index is inclusive.
                    // Example: a variable spanning indices 4..20 removes 17 characters, and the
                    // converted text is inserted at index 4.
                    text = text.Remove(nextVariableIndex.Key, nextVariableIndex.Value - nextVariableIndex.Key + 1);
                    text = text.Insert(nextVariableIndex.Key, equation);
                    // Searching resumes just past the inserted text rather than at the old end
                    // index, since the converted text can differ in length. This also keeps the
                    // converted text from being scanned again.
                    searchStart = nextVariableIndex.Key + equation.Length + 1;
                }
                else
                {
                    // Unconverted variables are stepped over by moving one past their end index.
                    searchStart = nextVariableIndex.Value + 1;
                }
                // The loop stops when GetNextVarIndex reports -1 as the start.
                nextVariableIndex = StringSearchUtil.GetNextVarIndex(text, searchStart);
            }


            return text;
        }

        /// <summary>
        /// Converts a user formula to its equivalent in the server
        /// </summary>
        /// <param name="text">The indicator or function equation to convert</param>
        /// <returns>The server equivelant fomula</returns>
        public string GetFunctionOriginalFormula(string text)
        {
            // Rewrites every recognised function call in a user formula into its server form. Each
            // call found by GetNextFunctionIndex is resolved to a FunctionInfo. A known call is
            // split into arguments, expanded by CreateFunctionFormula and spliced in place, while
            // an unknown one is skipped. Example: in "Abs(Close) + 1" the call spanning indices
            // 0..9 is replaced by Abs's expansion, and scanning resumes after it.
            KeyValuePair<int, int> nextFunction = StringSearchUtil.GetNextFunctionIndex(text, 0);

            while (nextFunction.Key != -1)
            {
                string fullFunctionText = StringSearchUtil.SubString(text, nextFunction.Key, nextFunction.Value);
                // Passing the whole call text works because GetAvailableFunctionByName cuts the
                // name at the first '('.
                FunctionInfo method = this.GetAvailableFunctionByName(fullFunctionText);

                // The argument list starts at the first '(' after the call's start index and ends
                // just before the call's end index.
                int indexOfBrace = text.IndexOf('(', nextFunction.Key);

                if (method != null)
                {
                    string[] functionParameters = StringSearchUtil.SplitArguments(StringSearchUtil.SubString(text, indexOfBrace + 1, nextFunction.Value - 1));
                    // Arguments go to CreateFunctionFormula in the order written. Slots the call
                    // left out fall back to the FunctionInfo's stored Values.
                    string newFunctionText = this.CreateFunctionFormula(method, functionParameters);
                    // The end index is inclusive here too, so the whole call text from its first
                    // character to its ')' is replaced.
                    text = text.Remove(nextFunction.Key, nextFunction.Value - nextFunction.Key + 1);
                    text = text.Insert(nextFunction.Key, newFunctionText);
                    // Searching resumes one character after the inserted expansion, so the server
                    // text just produced is not scanned for calls again.
                    nextFunction = StringSearchUtil.GetNextFunctionIndex(text, nextFunction.Key + newFunctionText.Length + 1);
                }
                else 
                {
                    // For an unknown name, the search restarts just inside its '('. The text of
                    // its arguments is therefore still scanned for known calls.
                    nextFunction = StringSearchUtil.GetNextFunctionIndex(text, indexOfBrace + 1);
                }
            }

            // The returned text mixes expanded server forms with any text that the scan did not
            // recognise as a known call.
            return text;
        }

        /// <summary>
        /// IsValidFunction calls this delegate to decide whether a DataArray or NumberOrDataArray
        /// argument names an acceptable field. The caller supplies the rule, and a false result
        /// makes the whole call invalid.
        /// </summary>
        public delegate bool DelegateIsValidField(string field);
    }
}
