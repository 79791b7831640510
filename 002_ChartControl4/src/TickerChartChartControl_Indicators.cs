/*
 * Manages the indicators on a chart control: it rebuilds the chart's areas from a saved persistor,
 * saves them back, adds indicators with default, user or saved styles, moves a formula between
 * areas, and removes series, formulas or whole areas. Every method works through the owning
 * control's ChartWinControl1.Chart, whose areas hold Formulas and Packages lists that share one
 * index, so each formula removal takes both lists at the same index. Adds go through AddIndicator,
 * which calls AddIndicatorOnChart, binds data, styles the new package, adds horizontal lines and
 * raises IndicatorAdded. Series styles pass between live FormulaData and the persistor's
 * cls_FormulaSeries through GetSeriesProperties and ApplyPropertiesForFormulaData.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLib;
using TickerChartLib.DataProvider;


namespace ChartControl4
{
    /// <summary>
    /// A helper tied to one TickerChartChartControl. Apart from the back reference and a random
    /// generator it keeps no chart state of its own, so every call reads and writes the owning
    /// control's chart, selection and persistor directly.
    /// </summary>
    public class TickerChartChartControl_Indicators
    {
        // Fields
        private TickerChartChartControl tickerChartChartControl;
        /// <summary>
        /// One generator kept for the object's life and read only by RandomColor, so successive
        /// random series colours come from one sequence.
        /// </summary>
        private Random randomX;

        // Methods
        public TickerChartChartControl_Indicators(TickerChartChartControl tickerChartChartControl)
        {
            this.randomX = new Random();
            this.tickerChartChartControl = tickerChartChartControl;
        }

        /// <summary>
        /// Replaces every area on the chart with those described by chartPersistor, in the
        /// persistor's order, and then applies the saved series styles area by area. The steps run
        /// in order: ensure a data provider, clear the areas, add each saved formula, bind, apply
        /// styles, fall back to two default panes if nothing was loaded, and finally refresh future
        /// bars and colours.
        /// </summary>
        public void ReBuildChartAreas(TickerChartLive_Properties.clsChartPersistor chartPersistor)
        {
            // With no data provider yet, a candle provider is created, filled by
            // LoadNullBinary(100) and bound, so the formulas added below have a DataProvider to
            // run against.
            if (this.tickerChartChartControl.ChartWinControl1.DataProvider == null)
            {
                this.tickerChartChartControl.ChartWinControl1.DataProvider = ChartControl4.DataProvider.ChartDataProvider.CreateDataProvider(StockRenderType.Candle, null);
                this.tickerChartChartControl.ChartWinControl1.DataProvider.LoadNullBinary(100);
                this.tickerChartChartControl.ChartWinControl1.BindData();
            }
            // Existing areas are dropped before loading; each saved area is then recreated by
            // adding its indicators one at a time through
            // LoadIndicatorFromChartPersistorToChartControl.
            this.tickerChartChartControl.ChartWinControl1.Chart.Areas.Clear();
            foreach (TickerChartLive_Properties.FormulaAreaInfo info in chartPersistor.Areas)
            {
                FormulaArea formulaArea = null;
                if (info.Formulas.Count > 0)
                {
                    // The first formula of a saved area finds no area with its AreaID on the
                    // cleared chart, so it creates a new area and stamps it with that ID; later
                    // formulas of the same saved area find the ID and join that area. formulaArea
                    // ends as the area returned for the last formula.
                    foreach (TickerChartLive_Properties.FormulasInfo formulasInfo in (IEnumerable)info.Formulas)
                    {
                        // One fixed formula name is swapped for another before loading; any other
                        // saved name is used as it stands.
                        string indicatorName = formulasInfo.FormulaName == "856b65a397f642d1985ce71f2c83d75f" ? "9efde46194584fb3a579f38e56cd0b6c" : formulasInfo.FormulaName;
                        formulaArea = this.LoadIndicatorFromChartPersistorToChartControl(chartPersistor, info, indicatorName);
                    }
                }
                else
                {
                    // An area saved with no formulas is rebuilt from its AreaName, with the same
                    // kind of one-name substitution as above.
                    string indicatorName = info.AreaName == "185f9fd7380c43319bc99ba2339ce211" ? "89f8a6a88e9341ebaa5bb6e779058b8c" : info.AreaName;
                    formulaArea = this.LoadIndicatorFromChartPersistorToChartControl(chartPersistor, info, indicatorName);
                }
                // Bind is called before the saved styles are applied because
                // LoadIndicatorPropertiesFromPersistorToChart writes into formulaArea.Packages by
                // package and series index.
                if (formulaArea != null)
                {
                    formulaArea.Bind();
                    LoadIndicatorPropertiesFromPersistorToChart(info, formulaArea);
                }
            }
            // A persistor with no areas leaves the chart empty here; two default indicators are
            // then added on new areas with area percents 3.0 and 1.0.
            if (this.tickerChartChartControl.ChartWinControl1.Chart.Areas.Count == 0)
            {
                this.AddIndicatorOnNewArea("9214693fb20242de9bb7dc1b39edb4b6", 3.0, false);
                this.AddIndicatorOnNewArea("aaf51511ff7d42e6b6966cd718dfc827", 1.0, false);
            }
            // Run once after all areas exist, so the future-bar minimum and the chart colours
            // reflect the full set of indicators.
            this.tickerChartChartControl.TickerChartControl_Data.UpdateMinimumFutureBars();
            this.tickerChartChartControl.ApplyChartColors();
        }

        /// <summary>
        /// Writes every area of the chart into the persistor, replacing its previous area list. A
        /// FormulaAreaInfo is built per area and one FormulasInfo per package, holding a
        /// cls_FormulaSeries for every non-text series.
        /// </summary>
        public void SaveChartToChartPersistor(TickerChartLive_Properties.clsChartPersistor chartPersistor)
        {
            try
            {
                // Because the list is cleared first, the lookup by AreaID below normally finds
                // nothing and each area is appended in chart order.
                chartPersistor.Areas.Clear();
                int index = 0;
                while (index < this.tickerChartChartControl.ChartWinControl1.Chart.Areas.Count)
                {
                    FormulaArea area = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[index];
                    TickerChartLive_Properties.FormulaAreaInfo info = new TickerChartLive_Properties.FormulaAreaInfo
                    {
                        // An area with no formula (the default panes, whose names the first
                        // commit withholds) is saved by the name it was made from, as it is rebuilt.
                        AreaName = area.Formulas.Count > 0 ? area.Formulas[0].CreateName : area.Name,
                        AreaPercent = area.HeightPercent,
                        AreaID = area.AreaID
                    };
                    // The while(true) walks the area's packages; once the index passes the last
                    // package the finished info is stored in the persistor and the loop breaks.
                    int packageIndex = 0;
                    while (true)
                    {
                        if (packageIndex >= area.Packages.Count)
                        {
                            // Indexing the persistor's Areas by ID gives null when absent, so the
                            // info is added; an existing entry with that ID is overwritten
                            // instead, which keeps one entry per AreaID.
                            if (chartPersistor.Areas[info.AreaID] == null)
                            {
                                chartPersistor.Areas.Add(info);
                            }
                            else
                            {
                                chartPersistor.Areas[area.AreaID] = info;
                            }
                            break;
                        }
                        FormulaPackage package = area.Packages[packageIndex];
                        // One FormulasInfo per package. Its FormulaName is set from each series'
                        // parent formula in turn, so it ends as the CreateName of the last series
                        // visited.
                        TickerChartLive_Properties.FormulasInfo formulasInfo = new TickerChartLive_Properties.FormulasInfo();
                        foreach (FormulaData data in (IEnumerable)package)
                        {
                            formulasInfo.FormulaName = data.ParentFormula.CreateName;
                            // TEXT series are not saved; GetSeriesProperties would give null for
                            // them.
                            if (data.RenderType != FormulaRenderType.TEXT)
                            {
                                TickerChartLive_Properties.cls_FormulaSeries item = this.GetSeriesProperties(data);
                                // A hidden series is saved as deleted so
                                // ApplyPropertiesForFormulaData hides it again when the chart is
                                // rebuilt.
                                item.IsDeleted = !data.IsVisible;
                                formulasInfo.FormulaSeries.Add(item);
                                // For one named formula only its first non-text series is saved;
                                // the break leaves the rest of that package out of the persistor.
                                if (data.ParentFormula.CreateName == "793a2bbd6821446d89a4ca85f501fe1d")
                                {
                                    break;
                                }
                            }
                        }
                        info.Formulas.Add(formulasInfo);
                        packageIndex++;
                    }
                    index++;
                }
            }
            catch (Exception ex)
            {
                // A failure part-way is only logged; since the list was cleared first, the
                // persistor then holds just the areas stored before the error.
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Opens the properties editor that fits the current selection: a drawing's dialog when a
        /// drawing is selected, otherwise the series or indicator editor through
        /// ShowSeriesProperties. With axis set, a selected drawing gets no dialog.
        /// </summary>
        public void ShowPropertiesForm(bool axis = false)
        {
            // Falls back to the main area so the series path below always has a selected area to
            // read.
            if (this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea == null)
            {
                this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea = this.tickerChartChartControl.ChartWinControl1.Chart.MainArea;
            }
            RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject selectedObject = this.tickerChartChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject;
            // A drawing that is still being placed gets no dialog at all.
            if ((selectedObject != null) && selectedObject.InSetup)
            {
                return;
            }
            // An open quick-drawings editor is hidden before another editor is shown.
            if (ChartControl4.GaldaTix.CustomControls.QuickDrawingsPropertiesEditorDialog.IsShown)
            {
                this.tickerChartChartControl.ChartElementsSyncronizer.Hide(ChartControl4.GaldaTix.CustomControls.QuickDrawingsPropertiesEditorDialog.GlobalForm);
            }
            if (selectedObject == null)
            {
                // Series properties are not offered while the chart is in replay mode.
                if (!this.tickerChartChartControl.ChartWinControl1.InReplayingMode)
                {
                    this.ShowSeriesProperties();
                }
            }
            else
            {
                if (axis)
                {
                    return;
                }
                // Text drawings get a TextObjectPropertiesDialog shown through the synchroniser's
                // PostShow; every other drawing gets a modal TechnicalDrawingPropertiesDialog
                // whose alert, smart-order and update events are forwarded to the owning control.
                if (selectedObject is RalreVel.TickerDrawing.TechnicalDrawing.Bases.TickerTextBase)
                {
                    TextObjectPropertiesDialog textDialog = new TextObjectPropertiesDialog(this.tickerChartChartControl, (RalreVel.TickerDrawing.TechnicalDrawing.Bases.TickerTextBase)selectedObject);
                    textDialog.TechnicalDrawingPropertiesUpdated += new TextObjectPropertiesDialog.TechnicalDrawingPropertiesUpdatedEventHandler(this.tickerChartChartControl.TechnicalDrawingPropertiesUpdated);
                    this.tickerChartChartControl.ChartElementsSyncronizer.PostShow(textDialog, this.tickerChartChartControl);
                    // The quick-drawings editor is told about the object after the text dialog is
                    // posted, so it shows the object's current state.
                    this.tickerChartChartControl.TickerChartControl_TechnicalDrawings.QuickDrawingsPropertiesEditorDialog_TechnicalDrawingPropertiesChanged(selectedObject);
                }
                else
                {
                    // selectedObject is passed by ref, so the dialog may assign a different object
                    // to it; the call after ShowDialog passes on whatever it then holds.
                    ChartControl4.Views.Dialogs.TechnicalDrawings.TechnicalDrawingPropertiesDialog drawingDialog = new ChartControl4.Views.Dialogs.TechnicalDrawings.TechnicalDrawingPropertiesDialog(ref selectedObject, this.tickerChartChartControl.ChartWinControl1);
                    drawingDialog.ShowAddEditTrendAlertRequested += new ChartControl4.Views.Dialogs.TechnicalDrawings.TechnicalDrawingPropertiesDialog.ShowAddEditTrendAlertEventHandler(this.tickerChartChartControl.ShowAddEditTrendAlert);
                    drawingDialog.ShowAddEditSmartOrderRequested += new ChartControl4.Views.Dialogs.TechnicalDrawings.TechnicalDrawingPropertiesDialog.ShowAddEditSmartOrderEventHandler(this.tickerChartChartControl.ShowAddEditSmartOrder);
                    drawingDialog.TechnicalDrawingSmartOrderRequested += new TechnicalDrawingSmartOrderEventHandler(this.tickerChartChartControl.TechnicalDrawingSmartOrder);
                    drawingDialog.TechnicalDrawingPropertiesUpdated += new ChartControl4.Views.Dialogs.TechnicalDrawings.TechnicalDrawingPropertiesDialog.TechnicalDrawingPropertiesUpdatedEventHandler(this.tickerChartChartControl.TechnicalDrawingPropertiesUpdated);
                    drawingDialog.ShowDialog(this.tickerChartChartControl);
                    this.tickerChartChartControl.TickerChartControl_TechnicalDrawings.QuickDrawingsPropertiesEditorDialog_TechnicalDrawingPropertiesChanged(selectedObject);
                }
            }
        }

        /// <summary>
        /// Reorders an area by removing it and inserting it at newIndex, which counts positions
        /// after the removal. Example: with areas A, B, C, D, moving A to 2 removes it to give B,
        /// C, D and inserts it to give B, C, A, D.
        /// </summary>
        public void MoveArea(FormulaArea area, int newIndex)
        {
            try
            {
                this.tickerChartChartControl.ChartWinControl1.Chart.Areas.Remove(area);
                this.tickerChartChartControl.ChartWinControl1.Chart.Areas.Insert(newIndex, area);
                this.tickerChartChartControl.ChartWinControl1.NeedRedraw();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Converts one live series into a cls_FormulaSeries for saving. Array series store their
        /// line style with the HLine fields left neutral; const series store themselves as
        /// horizontal lines in the HLine fields. An HLineValue of -999999.0 marks a series that is
        /// not a horizontal line, the value ApplyPropertiesForFormulaData tests when loading.
        /// </summary>
        public TickerChartLive_Properties.cls_FormulaSeries GetSeriesProperties(FormulaData lFormulaData)
        {
            try
            {
                // TEXT series have no saved form and give null.
                if (lFormulaData.RenderType == FormulaRenderType.TEXT)
                {
                    return null;
                }
                // These starting values cover the line fields of a const series, which only fills
                // HLine fields below; the volume profile fields are copied from the series in both
                // cases.
                TickerChartLive_Properties.cls_FormulaSeries series = new TickerChartLive_Properties.cls_FormulaSeries
                {
                    IsLineSameColor = true,
                    LineUpColor = Color.White.ToArgb(),
                    LineDownColor = Color.White.ToArgb(),
                    LineWidth = 1,
                    LineDashStyle = 0,
                    LineRenderType = 0,
                    BarStickType = 0,
                    LineDot = 0,
                    HLineValue = -999999.0,
                    HLineFill = false,
                    HLineRgn = "",
                    HLineColor = Color.White.ToArgb(),
                    HLineWidth = 1,
                    HLineDashStyle = 0,
                    ConditionFormats = new List<Common.CustomIndicatorFormatInfo>(),
                    IsIncludedInFormulaBase = lFormulaData.IsIncludedInFormulaBase,
                    IsVolumeProfileSeries = lFormulaData.IsVolumeProfileSeries,
                    VolumeProfile_UpVolumeColor = lFormulaData.VolumeProfile_UpVolumeColor.ToArgb(),
                    VolumeProfile_DownVolumeColor = lFormulaData.VolumeProfile_DownVolumeColor.ToArgb(),
                    VolumeProfile_ValueAreaUpColor = lFormulaData.VolumeProfile_ValueAreaUpColor.ToArgb(),
                    VolumeProfile_ValueAreaDownColor = lFormulaData.VolumeProfile_ValueAreaDownColor.ToArgb(),
                    VolumeProfile_HistogramBoxColor = lFormulaData.VolumeProfile_HistogramBoxColor.ToArgb(),
                    VolumeProfile_VolumeProfileLine_Color = lFormulaData.VolumeProfile_VolumeProfileLine_Color.ToArgb(),
                    VolumeProfile_WidthPercentageOfTheBox = lFormulaData.VolumeProfile_WidthPercentageOfTheBox,
                    VolumeProfile_VolumeProfileLine_Width = lFormulaData.VolumeProfile_VolumeProfileLine_Width,
                    VolumeProfile_ShowVolumeProfileBars = lFormulaData.VolumeProfile_ShowVolumeProfileBars,
                    VolumeProfile_VolumeProfileLine_Show = lFormulaData.VolumeProfile_VolumeProfileLine_Show,
                    VolumeProfile_VolumeProfileLine_DashStyle = (int)lFormulaData.VolumeProfile_VolumeProfileLine_DashStyle,
                    VolumeProfile_Placement = (int)lFormulaData.VolumeProfile_Placement
                };
                // Array series copy colours, width, dash, render type, stick type and dot, and the
                // HLine fields are reset to the -999999.0 sentinel so a reload styles this series
                // as a line rather than adding a horizontal line.
                if (lFormulaData.FormulaType == FormulaType.Array)
                {
                    series.IsLineSameColor = lFormulaData.SameColor;
                    series.IsLineOneColor = lFormulaData.OneColor;
                    series.LineUpColor = lFormulaData.FormulaUpColor.ToArgb();
                    series.LineDownColor = lFormulaData.FormulaDownColor.ToArgb();
                    series.LineWidth = lFormulaData.LineWidth;
                    series.LineDashStyle = (int)lFormulaData.DashStyle;
                    series.LineRenderType = (int)lFormulaData.RenderType;
                    series.BarStickType = (int)lFormulaData.StickType;
                    series.LineDot = (int)lFormulaData.Dot;
                    series.HLineValue = -999999.0;
                    series.HLineFill = false;
                    series.HLineRgn = "";
                    series.HLineColor = Color.White.ToArgb();
                    series.HLineWidth = 1;
                    series.HLineDashStyle = 0;
                    series.ConditionFormats = lFormulaData.ConditionFormats;
                    return series;
                }
                // Const series: Data[0] is the line's value and goes into HLineValue, so reloading
                // recreates the line; the down colour is saved as the line colour, and a LineWidth
                // of -1 is saved as 1.
                series.HLineValue = lFormulaData.Data[0];
                series.HLineFill = false;
                series.HLineRgn = "";
                series.HLineColor = lFormulaData.FormulaDownColor.ToArgb();
                series.HLineWidth = (lFormulaData.LineWidth == -1) ? 1 : lFormulaData.LineWidth;
                series.HLineDashStyle = (int)lFormulaData.DashStyle;
                // Without FillData the line is saved unfilled; with it, HLineFill is set and the
                // FillRegion name is saved so the fill can be rebuilt above or below the first
                // series.
                if (object.Equals(lFormulaData.FillData, null))
                {
                    return series;
                }
                series.HLineFill = true;
                series.HLineRgn = lFormulaData.FillRegion.ToString();
                return series;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
            // After a logged error an empty cls_FormulaSeries is returned rather than null, so
            // SaveChartToChartPersistor, which sets IsDeleted on the result, still gets an object.
            return new TickerChartLive_Properties.cls_FormulaSeries();
        }

        /// <summary>
        /// Finds the first package, over all areas in order, whose first series' parent FullName
        /// equals a fixed prefix followed by indicatorName, makes it the chart selection and
        /// removes it through RemoveSelectedSeries. Nothing happens when no package matches.
        /// </summary>
        public void RemoveIndicatorByName(string indicatorName)
        {
            bool found = false;
            foreach (FormulaArea area in this.tickerChartChartControl.ChartWinControl1.Chart.Areas)
            {
                foreach (FormulaPackage current in area.Packages)
                {
                    // An exact match here, whereas IsIndicatorExistOnChart accepts any FullName
                    // that starts with the same text.
                    if (current[0].ParentFormula.FullName == "812181bb75b345828af9dfd66159e0ea/" + indicatorName)
                    {
                        FormulaHitInfo info = default(FormulaHitInfo);
                        info.Area = area;
                        info.Data = current[0];
                        info.Formula = current[0].ParentFormula;
                        // The hit info names this area and the package's first series, which
                        // RemoveSelectedSeries then reads back from the chart's selection; as
                        // series 0 it removes the whole formula or area.
                        this.tickerChartChartControl.ChartWinControl1.Chart.SetSelectedDataWhereFormulaPackageIsKnown(info, current);
                        found = true;
                        break;
                    }
                }
                // Both loops stop at the first match, so only one package is removed per call.
                if (found)
                {
                    break;
                }
            }
            if (found)
            {
                this.RemoveSelectedSeries();
            }
        }

        /// <summary>
        /// Removes the selected series, choosing what goes by its position: in the main area the
        /// whole formula; for the first series of a multi-series package the formula or area after
        /// a Yes confirmation; for the first series of a single-series package the formula or area
        /// without asking; for any other series just that series. The selection is cleared at the
        /// end, but not on the early returns or the main-area path.
        /// </summary>
        public void RemoveSelectedSeries()
        {
            if (this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea == null)
            {
                return;
            }
            // Nothing selected inside the area means nothing to remove.
            if (object.Equals(this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.SelectedData, null))
            {
                return;
            }
            string areaID = this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.AreaID;
            FormulaData selectedData = this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.SelectedData;
            // Removing the formula with one fixed FullName raises OverlayVolumeRemoved before any
            // removal, even if a later branch ends with a No answer and removes nothing.
            if ((selectedData.ParentFormula.FullName.ToUpper() == "2464ed3b0dbc413c96662ed87f204be3") && (this.tickerChartChartControl.OverlayVolumeRemoved != null))
            {
                this.tickerChartChartControl.OverlayVolumeRemoved(this, null);
            }
            // The selected series is located by FormulaID: packageIndex is its formula's position
            // in the area and seriesIndex its position in that package; both stay -1 when it is
            // not found.
            int packageIndex = -1;
            int seriesIndex = -1;
            for (int i = 0; i < this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.Packages.Count; i++)
            {
                for (int j = 0; j < this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.Packages[i].Count; j++)
                {
                    if (this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.Packages[i][j].FormulaID == selectedData.FormulaID)
                    {
                        seriesIndex = j;
                        packageIndex = i;
                        break;
                    }
                }
                if (seriesIndex > -1)
                {
                    break;
                }
            }
            if ((seriesIndex == -1) || (packageIndex == -1))
            {
                return;
            }
            // In the main area any selected series removes its whole formula through
            // RemoveFormula, which finds it by the selected series' CreateName.
            if (this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.IsMain)
            {
                this.RemoveFormula("", -1);
                return;
            }
            // The first series of a package with more series stands for the whole indicator, so
            // the user is asked first: if the area has other formulas only this formula goes,
            // otherwise the whole area goes.
            if ((seriesIndex == 0) && (this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.Packages[packageIndex].Count > 1))
            {
                if (this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.Packages.Count > 1)
                {
                    if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams("80daecfdc01f4927bf715a9b1a5487c1".ArabizingFormText(0), "", "6ec921b1d8d04bee9aae8619f617ac08".ArabizingFormText(4)), this.tickerChartChartControl.FindForm(), false) == DialogResult.Yes)
                    {
                        this.RemoveFormula("", -1);
                    }
                }
                else if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams("65f1075790ae4f839655b72687c0d6a4".ArabizingFormText(0), "", "16d9f2aa7f6c4e05b036b4987c1fa87a".ArabizingFormText(3)), this.tickerChartChartControl.FindForm(), false) == DialogResult.Yes)
                {
                    this.RemoveSelectedArea();
                }
            }
            else if ((seriesIndex == 0) && (this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.Packages[packageIndex].Count == 1))
            {
                // A single-series formula is removed without asking: only the formula when other
                // formulas share the area, otherwise the whole area.
                if (this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.Packages.Count > 1)
                {
                    this.RemoveFormula("", -1);
                }
                else
                {
                    this.RemoveSelectedArea();
                }
            }
            else
            {
                // Any other series is removed or hidden on its own by RemoveSeries, leaving the
                // rest of its formula in place.
                RemoveSeries(this.tickerChartChartControl, areaID, packageIndex, seriesIndex);
            }
            this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea = null;
        }

        /// <summary>
        /// Strips every formula except one fixed CreateName from every area, then removes areas
        /// left with no packages. Both loops run backwards so RemoveAt and area removal never shift
        /// an index still to be visited. The finally block redraws, updates future bars and rebinds
        /// even if a removal throws.
        /// </summary>
        public void RemoveAllIndicators()
        {
            try
            {
                for (int i = this.tickerChartChartControl.ChartWinControl1.Chart.Areas.Count - 1; i >= 0; i--)
                {
                    FormulaArea area = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[i];
                    // Formulas and Packages are removed at the same index, relying on the two
                    // lists staying aligned.
                    for (int index = area.Formulas.Count - 1; index >= 0; index--)
                    {
                        if (area.Formulas[index].CreateName != "3142914f19f84cbd8c6e613bb2aa3beb")
                        {
                            area.Packages.RemoveAt(index);
                            area.Formulas.RemoveAt(index);
                        }
                    }
                    // RemoveSelectedArea acts on the selected area, so the empty area is selected
                    // first; it refuses the main area, which therefore stays even when empty.
                    if (area.Packages.Count == 0)
                    {
                        this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea = area;
                        this.RemoveSelectedArea();
                    }
                }
                // IndicatorRemoved is raised once more here, on top of the raises from each
                // RemoveSelectedArea call.
                if (this.IndicatorRemoved != null)
                {
                    this.IndicatorRemoved(this);
                }
            }
            finally
            {
                this.tickerChartChartControl.ChartWinControl1.NeedRedraw();
                this.tickerChartChartControl.TickerChartControl_Data.UpdateMinimumFutureBars();
                this.tickerChartChartControl.ChartWinControl1.BindData();
            }
        }

        /// <summary>
        /// Picks an editor from the last hit and the selection: trading orders or positions open
        /// trading properties; a selected indicator series opens its IndicatorPropertiesDialog
        /// through UpdateIndicator; main-area, data or stock hits raise MainSeriesDoubleClicked;
        /// otherwise the first series of a selectable area with series is selected and edited.
        /// </summary>
        public void ShowSeriesProperties()
        {
            FormulaHitInfo getHitInfo = this.tickerChartChartControl.GetHitInfo;
            // Trading hits take precedence over any selected series.
            if ((getHitInfo.HitType == FormulaHitType.htTradingOrder) || (getHitInfo.HitType == FormulaHitType.htTradingPosition))
            {
                this.tickerChartChartControl.OpenTradingProperties();
            }
            else
            {
                FormulaArea selectedArea = this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea;
                FormulaData selectedData = this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.SelectedData;
                if (!object.Equals(selectedData, null))
                {
                    string fullName = this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.SelectedData.ParentFormula.FullName;
                    // Marks the series' formula as selected so SelectedFormulaIndex, passed to
                    // UpdateIndicator, points at it.
                    this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.SelectedFormula = this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.SelectedData.ParentFormula;
                    // Four fixed names are not edited directly; they fall through to the hit-type
                    // checks below.
                    if ((fullName.ToUpper() != "1ed0b4fa79fb4b5db70c9f530f0d85a1") && (fullName != "d5ffeeb6a8c4440fbf9418d6ecb48791") && (fullName != "c044f9d4b5af4d8b8ac57ecad3872181") && (fullName != "278bb22044d348cab8de913a9287c16b"))
                    {
                        this.UpdateIndicator(this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.AreaID, this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.SelectedFormulaIndex, null);
                        return;
                    }
                }
                // The non-short-circuit | evaluates every operand, but the result is the same as
                // with ||.
                if ((selectedArea.IsMain | (getHitInfo.HitType == FormulaHitType.htData)) | (getHitInfo.HitType == FormulaHitType.htStock))
                {
                    if (this.tickerChartChartControl.MainSeriesDoubleClicked != null)
                    {
                        this.tickerChartChartControl.MainSeriesDoubleClicked(this, new EventArgs());
                    }
                }
                else if (selectedArea.Selectable && (selectedArea.FormulaDataArray.Count >= 1))
                {
                    // With no series selected in a selectable area, its first formula's first
                    // series becomes the selection and is edited, except for two fixed formula
                    // FullNames.
                    selectedData = selectedArea.Packages[0][0];
                    selectedArea.SelectedData = selectedData;
                    selectedArea.SelectedFormula = selectedArea.Formulas[0];
                    string formulaFullName = this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.SelectedData.ParentFormula.FullName;
                    if ((formulaFullName != "f6adce4b018d436b9510e4c39affdcc9") && (formulaFullName != "473ec5c2e4e74157b0c26c382e7fd36d"))
                    {
                        this.UpdateIndicator(selectedArea.AreaID, selectedArea.SelectedFormulaIndex, null);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the selected area together with the drawings anchored to it, then clears the
        /// selection, redraws and raises IndicatorRemoved. It returns early when nothing is
        /// selected, when the selection is no longer in Areas, or for the main area; the finally
        /// block still updates the future-bar minimum on those returns.
        /// </summary>
        public void RemoveSelectedArea()
        {
            try
            {
                if (this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea == null)
                {
                    return;
                }
                if (this.tickerChartChartControl.ChartWinControl1.Chart.Areas.IndexOf(this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea) == -1)
                {
                    return;
                }
                if (this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.IsMain)
                {
                    return;
                }
                // A maximized area is minimized with a redraw before it is removed.
                if (this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.AreaToolBarDrawer.IsMaximized)
                {
                    this.tickerChartChartControl.AnimatedMinimize();
                    this.tickerChartChartControl.ChartNeedRedraw();
                }
                // Drawings on the area are collected first and removed in a second loop, so the
                // Objects collection is not changed while it is being enumerated.
                List<RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject> list = new List<RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject>();
                foreach (RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject current in (IEnumerable)this.tickerChartChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.Objects)
                {
                    // Vertical ray drawings are kept even when their area is removed; every other
                    // drawing whose area has this AreaID goes.
                    if (!(current is RalreVel.TickerDrawing.TechnicalDrawing.VerticalRayObject) && current.Area.AreaID.Equals(this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.AreaID))
                    {
                        list.Add(current);
                    }
                }
                if (list.Count > 0)
                {
                    foreach (RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject drawingObject in list)
                    {
                        this.tickerChartChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.Objects.Remove(drawingObject);
                    }
                }
                // Removal is by AreaID; the selection is cleared afterwards because it would refer
                // to an area that is gone.
                this.tickerChartChartControl.ChartWinControl1.Chart.RemoveArea(this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.AreaID);
                this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea = null;
                this.tickerChartChartControl.ChartWinControl1.NeedRedraw();
                if (this.IndicatorRemoved != null)
                {
                    this.IndicatorRemoved(this);
                }
            }
            finally
            {
                this.tickerChartChartControl.TickerChartControl_Data.UpdateMinimumFutureBars();
            }
        }

        /// <summary>
        /// Recreates the formula at formulaIndex from indicatorName with default parameters,
        /// replaces the old formula and package, reapplies default styles with colour mapping,
        /// re-adds the indicator's built-in horizontal lines, rebinds and redraws. The file named
        /// by GetDefaultSettingsFileFullPath is deleted if present.
        /// </summary>
        public static void RestoreIndicatorToDefaultSettings(TickerChartChartControl chart, FormulaArea area, int formulaIndex, string indicatorName)
        {
            FormulaBase formula = FormulaBase.GetFormulaByName(indicatorName);
            // One formula name keeps the parameter values it is created with; every other formula
            // has each parameter set to its DefaultValue.
            if (!formula.FormulaName.ToUpper().Equals("de50525412454c51b937db71ad23aeca"))
            {
                foreach (FormulaParam param in (IEnumerable)formula.Params)
                {
                    formula.SetParam(param, param.DefaultValue);
                }
            }
            // Running the formula on the area's data provider gives a fresh package, and each of
            // its series is pointed back at this formula object.
            FormulaPackage package = formula.Run(area.DataProvider);
            foreach (FormulaData formulaData in (IEnumerable)package)
            {
                formulaData.ParentFormula = formula;
            }
            // The new formula and package replace the old ones at the same index, keeping Formulas
            // and Packages aligned, and become the area's selection.
            area.Formulas[formulaIndex] = formula;
            area.Packages[formulaIndex] = package;
            area.SelectedFormula = formula;
            area.SelectedData = package[0];
            area.Bind();
            foreach (FormulaData data in (IEnumerable)area.Packages[formulaIndex])
            {
                // Copying each series onto itself with mapColors true maps its colours through
                // IndicatorsColorMaper and applies its SameColor and OneColor rules.
                UpdateFormulaDataProperties(data, data, true);
            }
            // Built-in horizontal lines are looked up by the upper-cased name; none are added when
            // the lookup gives null.
            List<string> hLinesStringed = ChartControl4.Indicators.cls_IndicatorsHorizantelLines.GetHLinesStringed(indicatorName.ToUpper());
            if (hLinesStringed != null)
            {
                AddFormulaData_HLines_FillRGN(chart, area.AreaID, formulaIndex, hLinesStringed, false);
            }
            chart.ChartWinControl1.BindData();
            chart.ChartNeedRedraw();
            string defaultSettingsFileFullPath = GetDefaultSettingsFileFullPath(indicatorName);
            if (File.Exists(defaultSettingsFileFullPath))
            {
                File.Delete(defaultSettingsFileFullPath);
            }
        }

        /// <summary>
        /// Builds the path of an indicator's default-settings file: one fixed substring is removed
        /// from the name, a name containing a second fixed substring is cut before its first '(', a
        /// fixed suffix is appended, and the result is joined to the workspace's default-indicators
        /// folder.
        /// </summary>
        public static string GetDefaultSettingsFileFullPath(string indicatorName)
        {
            indicatorName = indicatorName.Replace("f9714d8c939a44e59f69cba17198bd35", "");
            if (indicatorName.Contains("8bd4ec08e8984667a8d17169416e00cd"))
            {
                indicatorName = indicatorName.Substring(0, indicatorName.IndexOf('('));
            }
            indicatorName = indicatorName + "9393cc92ab174cca8d78d8567401ebcd";
            // The folder and file name are joined by plain concatenation, so any separator has to
            // come from the folder path returned by GetPathAccordingToWorkSpace.
            return (WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_DEFAULT_INDICATORS) + indicatorName);
        }

        /// <summary>
        /// Removes one formula and its package from an area. With the defaults the area is the
        /// selected one and the index is that of the first formula whose CreateName matches the
        /// selected series' formula. Two fixed FullNames are never removed. An area left without
        /// packages is removed whole; otherwise its series array is rebuilt and IndicatorRemoved
        /// raised. The finally block updates future bars and rebinds on every path.
        /// </summary>
        public void RemoveFormula(string removedAreaId = "", int removedFormulaIndex = -1)
        {
            try
            {
                // The selection checks read the selected area even when removedAreaId names
                // another area.
                if (object.Equals(this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.SelectedData, null))
                {
                    return;
                }
                if (this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.SelectedData.ParentFormula.FullName == "eaac4f1738b24a8b9e81e1526edde42a")
                {
                    return;
                }
                if (this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.SelectedData.ParentFormula.FullName == "c3750776d90a4807b2068138f97e9951")
                {
                    return;
                }
                if (removedAreaId == "")
                {
                    removedAreaId = this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.AreaID;
                }
                // The name is read from the target area's SelectedData; the search below takes the
                // first formula with that CreateName, so with two formulas of one kind in an area
                // the earlier one is chosen.
                string createName = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[removedAreaId].SelectedData.ParentFormula.CreateName;
                if (removedFormulaIndex == -1)
                {
                    int index = 0;
                    while (true)
                    {
                        if (index >= this.tickerChartChartControl.ChartWinControl1.Chart.Areas[removedAreaId].Formulas.Count)
                        {
                            break;
                        }
                        if (this.tickerChartChartControl.ChartWinControl1.Chart.Areas[removedAreaId].Formulas[index].CreateName == createName)
                        {
                            removedFormulaIndex = index;
                            break;
                        }
                        index++;
                    }
                }
                // Package and formula are removed at the same index so both lists stay aligned.
                this.tickerChartChartControl.ChartWinControl1.Chart.Areas[removedAreaId].Packages.RemoveAt(removedFormulaIndex);
                this.tickerChartChartControl.ChartWinControl1.Chart.Areas[removedAreaId].Formulas.RemoveAt(removedFormulaIndex);
                this.tickerChartChartControl.ChartWinControl1.Chart.Areas[removedAreaId].SelectedData = null;
                // An emptied area is selected and removed; RemoveSelectedArea raises
                // IndicatorRemoved itself, so it is only raised directly in the other branch.
                if (this.tickerChartChartControl.ChartWinControl1.Chart.Areas[removedAreaId].Packages.Count == 0)
                {
                    this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[removedAreaId];
                    this.RemoveSelectedArea();
                }
                else
                {
                    // ReBuildFormulaDataArray is called so the area's combined FormulaDataArray no
                    // longer holds the removed series.
                    this.tickerChartChartControl.ChartWinControl1.Chart.Areas[removedAreaId].ReBuildFormulaDataArray();
                    if (this.IndicatorRemoved != null)
                    {
                        this.IndicatorRemoved(this);
                    }
                }
                this.tickerChartChartControl.ChartWinControl1.NeedRedraw();
            }
            finally
            {
                this.tickerChartChartControl.TickerChartControl_Data.UpdateMinimumFutureBars();
                this.tickerChartChartControl.ChartWinControl1.BindData();
            }
        }

        /// <summary>
        /// Moves the selected area's selected formula to the area under the last hit. The name may
        /// first be rewritten by ChangeIndicatorSource for its new area; the formula is then added
        /// there, its series styles are copied across by position, the source formula is removed,
        /// and the new formula's Y axis is set for its area.
        /// </summary>
        public void MoveFormula()
        {
            if (this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea == null)
            {
                return;
            }
            FormulaHitInfo getHitInfo = this.tickerChartChartControl.GetHitInfo;
            if (object.Equals(getHitInfo.Area, null))
            {
                return;
            }
            string areaId = this.tickerChartChartControl.ChartWinControl1.Chart.SelectedArea.AreaID;
            string areaID = getHitInfo.Area.AreaID;
            // A hit on the same area, or a hit area with no ID, moves nothing.
            if ((areaID != null) && (areaId != areaID))
            {
                // For one fixed FormulaName the formula's CreateName is used instead as the name
                // to add in the destination.
                string formulaName = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaId].SelectedFormula.FormulaName;
                if (formulaName.ToUpper() == "fd6c715882c347e58f2b1477e8f00a89")
                {
                    formulaName = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaId].SelectedFormula.CreateName;
                }
                // Two fixed names are never moved.
                if ((formulaName.ToUpper() != "1b26da481731489586dfe61a10ca79e4") && (formulaName.ToUpper() != "21b549cd9e374ed992115cf67a9ddf42"))
                {
                    string indicatorName = this.ChangeIndicatorSource(formulaName, areaID);
                    // A null name means ChangeIndicatorSource refused the destination or logged an
                    // error; nothing is added or removed then.
                    if (indicatorName != null)
                    {
                        this.AddIndicatorOnChart(indicatorName, areaID, -1.0);
                        this.tickerChartChartControl.ChartWinControl1.BindData();
                        // The added formula is the last in the destination; styles are copied
                        // series by series without colour mapping, stopping at the shorter of the
                        // two packages.
                        int sourceFormulaIndex = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaId].SelectedFormulaIndex;
                        int destinationFormulaIndex = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaID].Formulas.Count - 1;
                        for (int seriesIndex = 0; seriesIndex <= (this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaId].Packages[sourceFormulaIndex].Count - 1); seriesIndex++)
                        {
                            if (seriesIndex >= this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaID].Packages[destinationFormulaIndex].Count)
                            {
                                break;
                            }
                            UpdateFormulaDataProperties(this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaID].Packages[destinationFormulaIndex][seriesIndex], this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaId].Packages[sourceFormulaIndex][seriesIndex], false);
                        }
                        // The source formula is made the selected formula again before
                        // RemoveFormula deletes it at the explicit sourceFormulaIndex.
                        this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaId].SelectedFormula = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaId].Formulas[sourceFormulaIndex];
                        this.RemoveFormula(areaId, sourceFormulaIndex);
                        int formulaAxisYIndex;
                        // Run after the removal; formulaAxisYIndex is an output this caller does
                        // not read further.
                        this.UpdateCurrentFormulaYAxisScale(indicatorName, this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaID], destinationFormulaIndex, out formulaAxisYIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Sets which Y axis a formula and all its series use once it sits in newFormulaArea. In
        /// the main area, a formula whose default area is not the main one goes to axis 1 and
        /// ExtendYAxis(Left) is called; outside the main area, a formula on axis 1 is put back on
        /// axis 0 with the same call. In every other case formulaAxisYIndex reports 0 and nothing
        /// changes.
        /// </summary>
        public void UpdateCurrentFormulaYAxisScale(string formulaName, FormulaArea newFormulaArea, int selectedFormulaIndex, out int formulaAxisYIndex)
        {
            formulaAxisYIndex = 0;
            if (newFormulaArea.IsMain)
            {
                if (!FormulaBase.IsMainTheDefaultArea(formulaName))
                {
                    formulaAxisYIndex = 1;
                    newFormulaArea.Formulas[selectedFormulaIndex].AxisYIndex = formulaAxisYIndex;
                    foreach (FormulaData data in (IEnumerable)newFormulaArea.Packages[selectedFormulaIndex])
                    {
                        data.AxisYIndex = formulaAxisYIndex;
                    }
                    this.tickerChartChartControl.ChartWinControl1.Chart.ExtendYAxis(TwoYAxisType.Left);
                }
            }
            else if (newFormulaArea.Formulas[selectedFormulaIndex].AxisYIndex == 1)
            {
                formulaAxisYIndex = 0;
                newFormulaArea.Formulas[selectedFormulaIndex].AxisYIndex = formulaAxisYIndex;
                foreach (FormulaData seriesData in (IEnumerable)newFormulaArea.Packages[selectedFormulaIndex])
                {
                    seriesData.AxisYIndex = formulaAxisYIndex;
                }
                this.tickerChartChartControl.ChartWinControl1.Chart.ExtendYAxis(TwoYAxisType.Left);
            }
        }

        /// <summary>
        /// True when any package's first series has a parent FullName starting with a fixed prefix
        /// followed by indicatorName. Because this is StartsWith, a name that begins another, such
        /// as A for AB, also matches.
        /// </summary>
        public bool IsIndicatorExistOnChart(string indicatorName)
        {
            foreach (object areaObject in (IEnumerable)this.tickerChartChartControl.ChartWinControl1.Chart.Areas)
            {
                foreach (object packageObject in (IEnumerable)((FormulaArea)areaObject).Packages)
                {
                    if (((FormulaPackage)packageObject)[0].ParentFormula.FullName.StartsWith("812181bb75b345828af9dfd66159e0ea/" + indicatorName))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the FormulaName of each formula in the given area, in area order; a logged error
        /// gives an empty array.
        /// </summary>
        public string[] GetAllFormulas(string areaId)
        {
            try
            {
                int index = 0;
                string[] formulaNames = new string[this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaId].Formulas.Count];
                foreach (FormulaBase formula in (IEnumerable)this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaId].Formulas)
                {
                    formulaNames[index] = formula.FormulaName;
                    index++;
                }
                return formulaNames;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
            return new string[0];
        }

        /// <summary>
        /// Case-insensitive prefix check against two fixed names; AddIndicator and
        /// ApplyingIndicatorDefaults use it to give moving averages theme colours by period instead
        /// of saved defaults.
        /// </summary>
        public bool IsMovingAverage(string indicatorName)
        {
            return (indicatorName.StartsWith("c17d45d69de540e09da01ce5926a8c88", StringComparison.OrdinalIgnoreCase) || indicatorName.StartsWith("c59a8fe757cd4bb69e44f40e697246b0", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Opens the modal IndicatorPropertiesDialog for one formula. OK rebinds data and returns
        /// true. Any other result puts the persistor captured before opening back on the control;
        /// when no persistor was passed, the area is fetched again by ID and its selection reset to
        /// that formula's first series; an area that was maximized is resized again. Returns false
        /// in all these cases.
        /// </summary>
        public bool UpdateIndicator(string areaId, int selectedFormulaIndex, TickerChartLive_Properties.clsChartPersistor chartPersistor = null)
        {
            FormulaArea area = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaId];
            string name = area.Formulas[selectedFormulaIndex].Name;
            // The maximized state is read before the dialog opens, so it decides the
            // ResizeAreaClicked call afterwards.
            bool isMaximized = area.AreaToolBarDrawer.IsMaximized;
            TickerChartLive_Properties.clsChartPersistor persistor = chartPersistor;
            if (persistor == null)
            {
                persistor = this.tickerChartChartControl.ChartPersistor;
            }
            if (new IndicatorPropertiesDialog(this.tickerChartChartControl, area, selectedFormulaIndex).ShowDialog(this.tickerChartChartControl) == DialogResult.OK)
            {
                this.tickerChartChartControl.ChartWinControl1.BindData();
                return true;
            }
            this.tickerChartChartControl.ChartPersistor = persistor;
            if (chartPersistor == null)
            {
                // The area is looked up again by its ID, so the selection is set on whatever area
                // object the chart now holds under that ID.
                area = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[area.AreaID];
                area.SelectedFormula = area.Formulas[selectedFormulaIndex];
                area.SelectedData = area.Packages[selectedFormulaIndex][0];
            }
            if (isMaximized)
            {
                this.tickerChartChartControl.ResizeAreaClicked(area);
            }
            return false;
        }

        /// <summary>
        /// Collects the indices of added horizontal lines, const series not part of the formula,
        /// and removes them from the highest index down. Example: lines at 2 and 4 are removed as 4
        /// then 2, so each RemoveAt leaves the lower index still pointing at its line.
        /// </summary>
        public static void RemoveAllHLines(TickerChartChartControl chart, string areaId, int formulaIndex)
        {
            List<int> list = new List<int>();
            for (int i = 0; i < chart.ChartWinControl1.Chart.Areas[areaId].Packages[formulaIndex].Count; i++)
            {
                FormulaData data = chart.ChartWinControl1.Chart.Areas[areaId].Packages[formulaIndex][i];
                if (!data.IsIncludedInFormulaBase && (data.FormulaType == FormulaType.Const))
                {
                    list.Add(i);
                }
            }
            for (int j = list.Count - 1; j >= 0; j--)
            {
                RemoveSeries(chart, areaId, formulaIndex, list[j]);
            }
        }

        /// <summary>
        /// Removes or hides one series. An empty area ID, an index of -1, indices out of range,
        /// null objects and TEXT series all return without change. Added horizontal lines are
        /// removed from the package; series the formula computes are only hidden, so the package
        /// keeps its length and saved series indices still line up on reload.
        /// </summary>
        public static void RemoveSeries(TickerChartChartControl chart, string areaId, int formulaIndex, int seriesIndex)
        {
            if (string.IsNullOrEmpty(areaId) || (formulaIndex == -1) || (seriesIndex == -1))
            {
                return;
            }
            FormulaArea area = chart.ChartWinControl1.Chart.Areas[areaId];
            if (object.Equals(area, null) || (area.Packages.Count <= formulaIndex))
            {
                return;
            }
            FormulaPackage package = area.Packages[formulaIndex];
            if (object.Equals(package, null) || (package.Count <= seriesIndex))
            {
                return;
            }
            FormulaData data = package[seriesIndex];
            if (object.Equals(data, null) || (data.RenderType == FormulaRenderType.TEXT))
            {
                return;
            }
            if (!data.IsIncludedInFormulaBase && (data.FormulaType == FormulaType.Const))
            {
                package.RemoveAt(seriesIndex);
            }
            else
            {
                data.IsVisible = false;
            }
            // The area selection is cleared because the selected series may be the one just
            // removed or hidden.
            if (chart.ChartWinControl1.Chart.SelectedArea != null)
            {
                chart.ChartWinControl1.Chart.SelectedArea.SelectedData = null;
            }
            // The area's combined series array is rebuilt and the chart redrawn so the change
            // shows.
            chart.ChartWinControl1.Chart.Areas[areaId].ReBuildFormulaDataArray();
            chart.ChartWinControl1.NeedRedraw();
        }

        /// <summary>
        /// Adds horizontal lines to an indicator package from strings of the form
        /// value|fill|region|argb. Nothing is added in the main area; strings without exactly four
        /// parts are skipped, as is every line when the area has no packages. A packageIndex of -1
        /// means the area's last package. Example: 30|True|r|-65536, with r not the fixed
        /// above-region name, adds a red line at 30 filled where the package's first series is
        /// below 30.
        /// </summary>
        public static void AddFormulaData_HLines_FillRGN(TickerChartChartControl chart, string areaId, int packageIndex, List<string> arrListHlines, bool mapColors = false)
        {
            if (chart.ChartWinControl1.Chart.MainArea.AreaID != areaId)
            {
                foreach (string hLine in arrListHlines)
                {
                    string[] hLineParts = hLine.Split(new char[] { '|' });
                    if (hLineParts.Length != 4)
                    {
                        continue;
                    }
                    if (chart.ChartWinControl1.Chart.Areas[areaId].Packages.Count == 0)
                    {
                        continue;
                    }
                    if (packageIndex == -1)
                    {
                        packageIndex = chart.ChartWinControl1.Chart.Areas[areaId].Packages.Count - 1;
                    }
                    // A cast from the double gives a constant series; it is tied to the package's
                    // formula, drawn in one colour, width 1, solid.
                    FormulaData data = (FormulaData)ConversionUtils.ToDouble(hLineParts[0]);
                    data.FormulaType = FormulaType.Const;
                    data.ParentFormula = chart.ChartWinControl1.Chart.Areas[areaId].Packages[packageIndex][0].ParentFormula;
                    data.SameColor = true;
                    // With mapColors the up colour is mapped through IndicatorsColorMaper and the
                    // down colour is that mapped result mapped again.
                    if (mapColors)
                    {
                        data.FormulaUpColor = IndicatorsColorMaper.Instance.MapColor(Color.FromArgb(ConversionUtils.ToInt(hLineParts[3])));
                        data.FormulaDownColor = IndicatorsColorMaper.Instance.MapColor(data.FormulaUpColor);
                    }
                    else
                    {
                        data.FormulaUpColor = Color.FromArgb(ConversionUtils.ToInt(hLineParts[3]));
                        data.FormulaDownColor = data.FormulaUpColor;
                    }
                    data.LineWidth = 1;
                    data.DashStyle = DashStyle.Solid;
                    // With a true fill flag the region name is stored and FILLRGN builds a fill
                    // comparing the package's first series with the line value: greater-than for
                    // the fixed above name, less-than for any other.
                    if (ConversionUtils.ToBoolean(hLineParts[1]))
                    {
                        data.SetRegion(hLineParts[2]);
                        if (hLineParts[2] == "c23678cf9ac340ae8bc23ac58055bf37")
                        {
                            data.FillData = data.ParentFormula.FILLRGN(chart.ChartWinControl1.Chart.Areas[areaId].Packages[packageIndex][0] > ((FormulaData)ConversionUtils.ToDouble(hLineParts[0])), chart.ChartWinControl1.Chart.Areas[areaId].Packages[packageIndex][0], (FormulaData)ConversionUtils.ToDouble(hLineParts[0]));
                            data.FillRegion = ConstFormulaFillRegion.Above;
                        }
                        else
                        {
                            data.FillData = data.ParentFormula.FILLRGN(chart.ChartWinControl1.Chart.Areas[areaId].Packages[packageIndex][0] < ((FormulaData)ConversionUtils.ToDouble(hLineParts[0])), chart.ChartWinControl1.Chart.Areas[areaId].Packages[packageIndex][0], (FormulaData)ConversionUtils.ToDouble(hLineParts[0]));
                            data.FillRegion = ConstFormulaFillRegion.Below;
                        }
                        data.FillData.ParentFormula = chart.ChartWinControl1.Chart.Areas[areaId].Packages[packageIndex][0].ParentFormula;
                        SolidBrush brush = new SolidBrush(Color.FromArgb(ConversionUtils.ToInt(hLineParts[3])));
                        // The fill brush takes the line's colour at alpha 50, so the fill is
                        // translucent over the series.
                        brush.Color = Color.FromArgb(50, brush.Color);
                        data.FillData.AreaBrush = brush;
                    }
                    chart.ChartWinControl1.Chart.Areas[areaId].Packages[packageIndex].Add((FormulaData)data.Clone());
                }
            }
        }

        /// <summary>
        /// Adds a formula by name. The fixed areaId value means a new area: AddArea appends one
        /// with areaPercent, the last area is taken as it, and it gets a fresh GUID string as
        /// AreaID. Any other ID adds the formula to that existing area. No data is bound here, so
        /// callers bind afterwards before reading the new package.
        /// </summary>
        public FormulaArea AddIndicatorOnChart(string indicatorName, string areaId, double areaPercent = -1.0)
        {
            FormulaArea area;
            if (string.Equals(areaId, "3142914f19f84cbd8c6e613bb2aa3beb"))
            {
                this.tickerChartChartControl.ChartWinControl1.Chart.AddArea(indicatorName, areaPercent);
                area = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[this.tickerChartChartControl.ChartWinControl1.Chart.Areas.Count - 1];
                area.AreaID = ConversionUtils.ToString(Guid.NewGuid());
            }
            else
            {
                this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaId].AddFormula(indicatorName);
                area = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaId];
            }
            return area;
        }

        /// <summary>
        /// Adds an indicator to the given area with default styles and horizontal lines, then opens
        /// the properties dialog for the new, last formula. Returns the area only when the dialog
        /// ends with OK, null on any other result.
        /// </summary>
        public FormulaArea AddIndicatorOnSelectedAreaAndShowPropertiesWindow(string indicatorName, FormulaArea formulaArea)
        {
            TickerChartLive_Properties.clsChartPersistor persistor = null;
            persistor = this.tickerChartChartControl.ChartPersistor;
            FormulaArea area = this.AddIndicatorOnSelectedArea(indicatorName, formulaArea, -1.0, false);
            if (this.UpdateIndicator(area.AreaID, area.Formulas.Count - 1, persistor))
            {
                return area;
            }
            return null;
        }

        /// <summary>
        /// An indicator given by its IndicatorTypes number: both comparisons are the comparison
        /// indicator, whose window then picks the index to compare with.
        /// </summary>
        public FormulaArea AddIndicatorDetectAreaAndShowPropertiesWindows(int indicatorType)
        {
            // Any other IndicatorTypes value adds nothing and returns null.
            switch ((IndicatorTypes)indicatorType)
            {
                case IndicatorTypes.indCompareToCompanyIndex:
                case IndicatorTypes.indCompareToSectorIndex:
                    return this.AddIndicatorDetectAreaAndShowPropertiesWindows("TickCompare".Decode());
            }
            return null;
        }

        /// <summary>
        /// Adds an indicator where its default area lies, then opens the properties dialog for its
        /// new, last formula; returns the area on OK and null on any other result.
        /// </summary>
        public FormulaArea AddIndicatorDetectAreaAndShowPropertiesWindows(string indicatorName)
        {
            TickerChartLive_Properties.clsChartPersistor persistor = null;
            persistor = this.tickerChartChartControl.ChartPersistor;
            FormulaArea area = this.AddIndicatorDetectArea(indicatorName);
            if (this.UpdateIndicator(area.AreaID, area.Formulas.Count - 1, persistor))
            {
                return area;
            }
            return null;
        }

        /// <summary>
        /// Indicators whose default area is the main area go into it; every other indicator gets a
        /// new area.
        /// </summary>
        public FormulaArea AddIndicatorDetectArea(string indicatorName)
        {
            if (FormulaBase.IsMainTheDefaultArea(indicatorName))
            {
                return this.AddIndicatorOnMainArea(indicatorName);
            }
            return this.AddIndicatorOnNewArea(indicatorName, -1.0, false);
        }

        /// <summary>
        /// Main-area adds pass addHLines false; AddFormulaData_HLines_FillRGN would add no lines in
        /// the main area anyway.
        /// </summary>
        public FormulaArea AddIndicatorOnMainArea(string indicatorName)
        {
            return this.AddIndicator(IndicatorSettings.DefaultSettings, false, this.tickerChartChartControl.ChartWinControl1.Chart.MainArea.AreaID, indicatorName, -1.0, null, null);
        }

        /// <summary>
        /// With onMainArea true the indicator goes into the main area instead of a new one;
        /// horizontal lines are requested in both cases.
        /// </summary>
        public FormulaArea AddIndicatorOnNewArea(string indicatorName, double areaPercent = -1.0, bool onMainArea = false)
        {
            string areaId = onMainArea ? this.tickerChartChartControl.ChartWinControl1.Chart.MainArea.AreaID : "3142914f19f84cbd8c6e613bb2aa3beb";
            return this.AddIndicator(IndicatorSettings.DefaultSettings, true, areaId, indicatorName, areaPercent, null, null);
        }

        /// <summary>
        /// Adds with default settings and horizontal lines requested, into the area with the given
        /// area's ID.
        /// </summary>
        public FormulaArea AddIndicatorOnSelectedArea(string indicatorName, FormulaArea area, double areaPercent = -1.0, bool onMainArea = false)
        {
            return this.AddIndicator(IndicatorSettings.DefaultSettings, true, area.AreaID, indicatorName, areaPercent, null, null);
        }

        /// <summary>
        /// The common add path: adds the formula, fills its data (cropped history in replay mode,
        /// otherwise a full bind), styles the newest package according to indicatorSettings, adds
        /// horizontal lines, updates future bars and colours, and raises IndicatorAdded. Errors are
        /// logged and give null.
        /// </summary>
        public FormulaArea AddIndicator(IndicatorSettings indicatorSettings, bool addHLines, string areaId, string indicatorName, double areaPercent = -1.0, FormulaPackage userSettings = null, List<string> arrListLines = null)
        {
            try
            {
                FormulaArea area = this.AddIndicatorOnChart(indicatorName, areaId, areaPercent);
                if (this.tickerChartChartControl.ChartWinControl1.InReplayingMode)
                {
                    this.tickerChartChartControl.TickerChartChartControl_ReplayBars.CroppedHistoricalData();
                }
                else
                {
                    this.tickerChartChartControl.ChartWinControl1.BindData();
                }
                // areaId is reset to the area's real ID, since a new area got a fresh GUID in
                // AddIndicatorOnChart.
                areaId = area.AreaID;
                // The package just added is the last one; -1 means the area has no packages, and
                // styling is skipped.
                int atIndex = area.Packages.Count - 1;
                if (atIndex != -1)
                {
                    switch (indicatorSettings)
                    {
                        case IndicatorSettings.UserSettings:
                            // UserSettings copies styles series by series from userSettings
                            // without colour mapping, assuming the new package has at least as
                            // many series. A null userSettings returns null after the formula has
                            // already been added.
                            if (userSettings == null)
                            {
                                return null;
                            }
                            for (int i = 0; i <= userSettings.Count - 1; i++)
                            {
                                UpdateFormulaDataProperties(this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaId].Packages[atIndex][i], userSettings[i], false);
                            }
                            break;

                        case IndicatorSettings.DefaultSettings:
                        case IndicatorSettings.DefaultSettingsWithoutChangingParameters:
                            // Moving averages take their theme colour by period for both up and
                            // down, and no horizontal lines are looked up for them.
                            if (this.IsMovingAverage(indicatorName))
                            {
                                foreach (FormulaData data in (IEnumerable)area.Packages[atIndex])
                                {
                                    Color color = this.GetMovingAverageColor(data);
                                    data.FormulaUpColor = color;
                                    data.FormulaDownColor = color;
                                }
                            }
                            else
                            {
                                // DefaultSettings also applies the saved parameter values;
                                // DefaultSettingsWithoutChangingParameters applies only the saved
                                // styles.
                                bool setTheDefaultParameters = indicatorSettings == IndicatorSettings.DefaultSettings;
                                // Saved defaults come from a per-indicator file; without one, each
                                // series is copied onto itself with mapping, which maps its
                                // built-in colours.
                                ChartControl4.Indicators.clsFormulaDefaultSettings indicatorDefaults = this.GetIndicatorDefaults(indicatorName);
                                if (indicatorDefaults != null)
                                {
                                    this.ApplyingIndicatorDefaults(indicatorDefaults, areaId, indicatorName, atIndex, setTheDefaultParameters);
                                }
                                else
                                {
                                    foreach (FormulaData seriesData in (IEnumerable)area.Packages[atIndex])
                                    {
                                        UpdateFormulaDataProperties(seriesData, seriesData, true);
                                    }
                                }
                                // Lines come from the saved defaults when a file exists, and none
                                // when it lists none; otherwise from the built-in table. In other
                                // modes only lines passed in arrListLines are added.
                                if (addHLines)
                                {
                                    if (indicatorDefaults != null)
                                    {
                                        if (indicatorDefaults.HLineInfos.Count > 0)
                                        {
                                            arrListLines = new List<string>();
                                            foreach (string hLineInfo in indicatorDefaults.HLineInfos)
                                            {
                                                arrListLines.Add(ConversionUtils.ToString(new ChartControl4.Indicators.cls_IndicatorsHorizantelLines(hLineInfo)));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        arrListLines = ChartControl4.Indicators.cls_IndicatorsHorizantelLines.GetHLinesStringed(indicatorName);
                                    }
                                }
                            }
                            break;
                    }
                }
                if (arrListLines != null)
                {
                    AddFormulaData_HLines_FillRGN(this.tickerChartChartControl, areaId, atIndex, arrListLines, false);
                }
                this.tickerChartChartControl.TickerChartControl_Data.UpdateMinimumFutureBars();
                this.tickerChartChartControl.ApplyChartColors();
                if (this.IndicatorAdded != null)
                {
                    this.IndicatorAdded(this, area);
                }
                return area;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
            return null;
        }

        /// <summary>
        /// Applies saved defaults to the package at formulaIndex. With series infos and not a
        /// moving average, it optionally copies saved parameter values by name, then styles each
        /// series whose Name equals a saved SeriesName. Otherwise it colours each series: one
        /// random colour for both up and down when the area is the main one and the package has
        /// fewer than 2 series, else colours mapped through IndicatorsColorMaper.
        /// </summary>
        private void ApplyingIndicatorDefaults(ChartControl4.Indicators.clsFormulaDefaultSettings settings, string areaId, string indicatorName, int formulaIndex, bool setTheDefaultParameters = true)
        {
            try
            {
                if (formulaIndex >= 0)
                {
                    FormulaPackage package = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaId].Packages[formulaIndex];
                    if (((settings != null) && (settings.SeriesInfos.Count > 0)) && !this.IsMovingAverage(indicatorName))
                    {
                        // Each matching parameter is set both on the package's FormulaParam and
                        // through SetParam on the area's formula at the same index.
                        if (setTheDefaultParameters && (package[0].ParentFormula.Params != null))
                        {
                            foreach (FormulaParam current in (IEnumerable)package[0].ParentFormula.Params)
                            {
                                foreach (ChartControl4.Indicators.clsFormulaDefaultSettings.ParamInfo paramInfo in settings.Params)
                                {
                                    if (string.Equals(paramInfo.Name, current.Name))
                                    {
                                        current.Value = paramInfo.Value;
                                        this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaId].Formulas[formulaIndex].SetParam(paramInfo.Name, current.Value);
                                    }
                                }
                            }
                        }
                        foreach (FormulaData data in (IEnumerable)package)
                        {
                            foreach (ChartControl4.Indicators.clsFormulaDefaultSettings.SeriesInfo seriesInfo in settings.SeriesInfos)
                            {
                                if (string.Equals(seriesInfo.SeriesName, data.Name))
                                {
                                    data.SameColor = seriesInfo.IsLineSameColor;
                                    data.FormulaUpColor = Color.FromArgb(seriesInfo.LineUpColor);
                                    // With SameColor the down colour follows the up colour rather
                                    // than the saved down colour.
                                    data.FormulaDownColor = data.SameColor ? data.FormulaUpColor : Color.FromArgb(seriesInfo.LineDownColor);
                                    data.LineWidth = seriesInfo.LineWidth;
                                    data.DashStyle = (DashStyle)seriesInfo.LineDashStyle;
                                    data.RenderType = (FormulaRenderType)seriesInfo.LineRenderType;
                                    data.StickType = (StickRenderType)seriesInfo.BarStickType;
                                    data.Dot = (FormulaDot)seriesInfo.LineDot;
                                    data.ConditionFormats = seriesInfo.ConditionFormats;
                                    data.VolumeProfile_UpVolumeColor = Color.FromArgb(seriesInfo.VolumeProfile_UpVolumeColor);
                                    data.VolumeProfile_DownVolumeColor = Color.FromArgb(seriesInfo.VolumeProfile_DownVolumeColor);
                                    data.VolumeProfile_ValueAreaUpColor = Color.FromArgb(seriesInfo.VolumeProfile_ValueAreaUpColor);
                                    data.VolumeProfile_ValueAreaDownColor = Color.FromArgb(seriesInfo.VolumeProfile_ValueAreaDownColor);
                                    data.VolumeProfile_HistogramBoxColor = Color.FromArgb(seriesInfo.VolumeProfile_HistogramBoxColor);
                                    data.VolumeProfile_WidthPercentageOfTheBox = seriesInfo.VolumeProfile_WidthPercentageOfTheBox;
                                    data.VolumeProfile_Placement = (TickerChartLib.Services.VolumeProfileTypes.VolumeProfilePlacement)seriesInfo.VolumeProfile_Placement;
                                    data.VolumeProfile_ShowVolumeProfileBars = seriesInfo.VolumeProfile_ShowVolumeProfileBars;
                                    data.VolumeProfile_VolumeProfileLine_Show = seriesInfo.VolumeProfile_VolumeProfileLine_Show;
                                    data.VolumeProfile_VolumeProfileLine_Width = seriesInfo.VolumeProfile_VolumeProfileLine_Width;
                                    data.VolumeProfile_VolumeProfileLine_DashStyle = (DashStyle)seriesInfo.VolumeProfile_VolumeProfileLine_DashStyle;
                                    data.VolumeProfile_VolumeProfileLine_Color = Color.FromArgb(seriesInfo.VolumeProfile_VolumeProfileLine_Color);
                                }
                            }
                        }
                    }
                    else
                    {
                        // RandomColor is drawn for every series, but its value is used only when
                        // useRandomColor holds.
                        bool useRandomColor = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[areaId].IsMain && (package.Count < 2);
                        foreach (FormulaData seriesData in (IEnumerable)package)
                        {
                            Color color = this.RandomColor();
                            seriesData.FormulaUpColor = useRandomColor ? color : IndicatorsColorMaper.Instance.MapColor(seriesData.FormulaUpColor);
                            seriesData.FormulaDownColor = useRandomColor ? color : IndicatorsColorMaper.Instance.MapColor(seriesData.FormulaDownColor);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Loads saved defaults from the default-indicators folder. The file name is indicatorName
        /// with a fixed suffix, or, for a name containing a fixed marker, the part before its first
        /// '(' with another suffix. AddIndicator treats a null result as no saved defaults.
        /// </summary>
        private ChartControl4.Indicators.clsFormulaDefaultSettings GetIndicatorDefaults(string indicatorName)
        {
            string fileName = indicatorName + "d5ffeeb6a8c4440fbf9418d6ecb48791";
            if (indicatorName.Contains("c3750776d90a4807b2068138f97e9951"))
            {
                fileName = indicatorName.Substring(0, indicatorName.IndexOf('(')) + "eaac4f1738b24a8b9e81e1526edde42a";
            }
            return ChartControl4.Indicators.clsFormulaDefaultSettings.DeSerialize(WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_DEFAULT_INDICATORS) + fileName);
        }

        /// <summary>
        /// Copies display properties from newFormulaData onto orignFormulaData; passing one object
        /// for both re-applies its own style, which with mapColors maps its colours through
        /// IndicatorsColorMaper. Data values and parameters are not touched. Errors are logged.
        /// </summary>
        public static void UpdateFormulaDataProperties(FormulaData orignFormulaData, FormulaData newFormulaData, bool mapColors)
        {
            try
            {
                orignFormulaData.SameColor = newFormulaData.SameColor;
                orignFormulaData.OneColor = newFormulaData.OneColor;
                orignFormulaData.IsVisible = newFormulaData.IsVisible;
                if (mapColors)
                {
                    orignFormulaData.FormulaUpColor = IndicatorsColorMaper.Instance.MapColor(newFormulaData.FormulaUpColor);
                    orignFormulaData.FormulaDownColor = IndicatorsColorMaper.Instance.MapColor(newFormulaData.FormulaDownColor);
                }
                else
                {
                    orignFormulaData.FormulaUpColor = newFormulaData.FormulaUpColor;
                    orignFormulaData.FormulaDownColor = newFormulaData.FormulaDownColor;
                }
                // SameColor or OneColor forces the down colour to equal the up colour, whichever
                // colours were copied.
                if (orignFormulaData.SameColor || orignFormulaData.OneColor)
                {
                    orignFormulaData.FormulaDownColor = orignFormulaData.FormulaUpColor;
                }
                orignFormulaData.LineWidth = newFormulaData.LineWidth;
                orignFormulaData.DashStyle = newFormulaData.DashStyle;
                orignFormulaData.RenderType = newFormulaData.RenderType;
                orignFormulaData.Dot = newFormulaData.Dot;
                orignFormulaData.AreaBrush = newFormulaData.AreaBrush;
                orignFormulaData.FillRegion = newFormulaData.FillRegion;
                orignFormulaData.StickType = newFormulaData.StickType;
                orignFormulaData.ConditionFormats = newFormulaData.ConditionFormats;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Adds or removes a volume overlay formula in the main area to match showVolumeOverlay.
        /// The search compares each upper-cased FormulaName with one fixed name and keeps the last
        /// match; adding uses another fixed name, binds, and colours its first series from the main
        /// area's up and down bar brushes as columns. A call whose flag already matches the chart
        /// changes nothing.
        /// </summary>
        public void UpdateChartOverlayVolume(bool showVolumeOverlay)
        {
            try
            {
                int volumeIndex = -1;
                string[] formulaNames = this.GetAllFormulas(this.tickerChartChartControl.ChartWinControl1.Chart.MainArea.AreaID);
                int index = 0;
                while (index <= (formulaNames.Length - 1))
                {
                    if (formulaNames[index].ToUpper() == "9e0d12de3c724c32824fac5e90caf123")
                    {
                        volumeIndex = index;
                    }
                    index++;
                }
                if (showVolumeOverlay && (volumeIndex == -1))
                {
                    this.tickerChartChartControl.ChartWinControl1.Chart.MainArea.Formulas.Add("2464ed3b0dbc413c96662ed87f204be3");
                    this.tickerChartChartControl.ChartWinControl1.BindData();
                    // After Add the new formula is last in the main area, so its package sits at
                    // Formulas.Count - 1 once bound.
                    FormulaData data = this.tickerChartChartControl.ChartWinControl1.Chart.MainArea.Packages[this.tickerChartChartControl.ChartWinControl1.Chart.MainArea.Formulas.Count - 1][0];
                    data.FormulaDownColor = this.tickerChartChartControl.ChartWinControl1.Chart.MainArea.DownBarSettings.BrushColor;
                    data.FormulaUpColor = this.tickerChartChartControl.ChartWinControl1.Chart.MainArea.UpBarSettings.BrushColor;
                    data.StickType = StickRenderType.Column;
                    this.tickerChartChartControl.ChartWinControl1.NeedRedraw();
                }
                else if (!showVolumeOverlay && (volumeIndex != -1))
                {
                    // Package and formula are removed at the same index, and the selection is
                    // cleared in case it was on the removed series.
                    this.tickerChartChartControl.ChartWinControl1.Chart.MainArea.Packages.RemoveAt(volumeIndex);
                    this.tickerChartChartControl.ChartWinControl1.Chart.MainArea.Formulas.RemoveAt(volumeIndex);
                    this.tickerChartChartControl.ChartWinControl1.Chart.MainArea.SelectedData = null;
                    this.tickerChartChartControl.ChartWinControl1.BindData();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Rewrites an indicator name so its source parameter refers to the destination area's main
        /// formula. A name with no source, or whose source is the name itself, is returned
        /// unchanged. Two destination formula names give null, meaning the indicator cannot move
        /// there; one name prefix keeps the name unchanged; one fixed name is replaced by another;
        /// a destination with more than one true series appends its first series' name between two
        /// fixed strings. The source text inside the name is then replaced by the result.
        /// </summary>
        public string ChangeIndicatorSource(string indicatorName, string destinationAreaId)
        {
            try
            {
                string indicatorSource = this.GetIndicatorSource(indicatorName);
                if (string.IsNullOrEmpty(indicatorSource))
                {
                    return indicatorName;
                }
                if (indicatorSource == indicatorName)
                {
                    return indicatorName;
                }
                FormulaArea area = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[destinationAreaId];
                string formulaName = area.MainFormula.ParentFormula.FormulaName;
                if ((formulaName == "d101160f4b94434cbb9fff778f3339db") || (formulaName == "abcf3cb242db44be9cb7aa85391c272d"))
                {
                    return null;
                }
                if (formulaName.StartsWith("df1c32c6be7c41358206d667fa067062", StringComparison.InvariantCultureIgnoreCase))
                {
                    return indicatorName;
                }
                if (formulaName == "185f9fd7380c43319bc99ba2339ce211")
                {
                    formulaName = "c0b45eab8e40415eb22c09355377d37e";
                }
                else if (this.CountTrueSeries(area.FormulaDataArray) > 1)
                {
                    formulaName = formulaName + "c2465a205fac4cf89db6c4a199789ba9" + area.FormulaDataArray[0].Name + "735a9591dbef487d80e0de00bf11a6cb";
                }
                return indicatorName.Replace(indicatorSource, formulaName);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
            return null;
        }

        /// <summary>
        /// Counts series that are computed, of Array type or part of the formula, and not TEXT.
        /// Example: a package with two lines, one added horizontal line and a text label counts 2.
        /// </summary>
        private int CountTrueSeries(FormulaPackage pack)
        {
            int count = 0;
            foreach (FormulaData data in (IEnumerable)pack)
            {
                if (((data.FormulaType == FormulaType.Array) || data.IsIncludedInFormulaBase) && (data.RenderType != FormulaRenderType.TEXT))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Returns indicatorName when the formula has no parameters, the value of the first
        /// parameter whose lower-cased name equals one fixed name, or null when no parameter has
        /// that name.
        /// </summary>
        private string GetIndicatorSource(string indicatorName)
        {
            FormulaBase formula = FormulaBase.GetFormulaByName(indicatorName);
            if (formula.Params.Count == 0)
            {
                return indicatorName;
            }
            foreach (FormulaParam param in (IEnumerable)formula.Params)
            {
                if (param.Name.ToLower() == "3bf49cf830d04c91a707d9b8f9d67196")
                {
                    return param.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the FILLRGN fill of every filled const series in every area, comparing the
        /// package's first series with the line's ConstValue: Above fills where the series is
        /// greater, any other region where it is less. Each new fill is tied to the package's first
        /// series' formula.
        /// </summary>
        public void BindFillRGN()
        {
            foreach (FormulaArea area in (IEnumerable)this.tickerChartChartControl.ChartWinControl1.Chart.Areas)
            {
                for (int i = 0; i < area.Packages.Count; i++)
                {
                    for (int j = 0; j < area.Packages[i].Count; j++)
                    {
                        FormulaData data = area.Packages[i][j];
                        if ((data.FormulaType != FormulaType.Const) || object.Equals(data.FillData, null))
                        {
                            continue;
                        }
                        if (data.FillRegion == ConstFormulaFillRegion.Above)
                        {
                            FormulaData aboveFill = data.ParentFormula.FILLRGN(area.Packages[i][0] > (FormulaData)data.ConstValue, area.Packages[i][0], (FormulaData)data.ConstValue);
                            aboveFill.ParentFormula = area.Packages[i][0].ParentFormula;
                            data.FillData = aboveFill;
                        }
                        else
                        {
                            FormulaData belowFill = data.ParentFormula.FILLRGN(area.Packages[i][0] < (FormulaData)data.ConstValue, area.Packages[i][0], (FormulaData)data.ConstValue);
                            belowFill.ParentFormula = area.Packages[i][0].ParentFormula;
                            data.FillData = belowFill;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one saved indicator to the chart and returns its area.
        /// </summary>
        public FormulaArea LoadIndicatorFromChartPersistorToChartControl(TickerChartLive_Properties.clsChartPersistor chartPersistor, TickerChartLive_Properties.FormulaAreaInfo formulaAreaInfo, string indicatorName)
        {
            TickerChartLive_Properties.FormulaAreaInfo info = formulaAreaInfo;
            FormulaArea area;
            // Areas[id] yields null for an ID not on the chart, so a saved area that is missing is
            // created new with its saved height percent; otherwise the formula joins the existing
            // area.
            if ((info.AreaID == null) || (this.tickerChartChartControl.ChartWinControl1.Chart.Areas[formulaAreaInfo.AreaID] == null))
            {
                this.tickerChartChartControl.TickerChartControl_Indicators.AddIndicatorOnChart(indicatorName, "3142914f19f84cbd8c6e613bb2aa3beb", formulaAreaInfo.AreaPercent);
                area = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[this.tickerChartChartControl.ChartWinControl1.Chart.Areas.Count - 1];
            }
            else
            {
                this.tickerChartChartControl.TickerChartControl_Indicators.AddIndicatorOnChart(indicatorName, formulaAreaInfo.AreaID, -1.0);
                area = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[formulaAreaInfo.AreaID];
            }
            // A null saved ID is filled in from the area; otherwise the area is given the saved
            // ID, so a newly created area carries the persisted ID and the next saved formula of
            // that area finds it.
            if (info.AreaID == null)
            {
                info.AreaID = area.AreaID;
                return area;
            }
            area.AreaID = info.AreaID;
            return area;
        }

        /// <summary>
        /// Applies each saved series style to package i, series j of the area. In the main area the
        /// first series of the first formula is skipped, leaving its style unchanged.
        /// </summary>
        private static void LoadIndicatorPropertiesFromPersistorToChart(TickerChartLive_Properties.FormulaAreaInfo formulaAreaInfo, FormulaArea formulaArea)
        {
            for (int i = 0; i < formulaAreaInfo.Formulas.Count; i++)
            {
                for (int j = 0; j < formulaAreaInfo.Formulas[i].FormulaSeries.Count; j++)
                {
                    if (!formulaArea.IsMain || ((i != 0) || (j != 0)))
                    {
                        FormulaPackage formulaPackage = formulaArea.Packages[i];
                        TickerChartLive_Properties.cls_FormulaSeries formulaSeriesInfo = formulaAreaInfo.Formulas[i].FormulaSeries[j];
                        ApplyPropertiesForFormulaData(formulaArea, formulaPackage, j, formulaSeriesInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Applies one saved series to the chart. An HLineValue other than -999999.0 marks a
        /// horizontal line: when it is not part of the formula, a new const series is made from the
        /// value and appended, and seriesIndex is not used. Otherwise the series at seriesIndex is
        /// styled, and a null package, an index past the end or a null series return without
        /// change. Errors are logged.
        /// </summary>
        public static void ApplyPropertiesForFormulaData(FormulaArea formulaArea, FormulaPackage formulaPackage, int seriesIndex, TickerChartLive_Properties.cls_FormulaSeries formulaSeriesInfo)
        {
            try
            {
                FormulaData item = null;
                // GetSeriesProperties saves every Array series with HLineValue -999999.0, so those
                // always take the existing-series branch.
                bool isSavedLine = -999999.0 != formulaSeriesInfo.HLineValue;
                // A saved line that is part of the formula, IsIncludedInFormulaBase, is styled in
                // place at seriesIndex like any other series.
                if (isSavedLine && !formulaSeriesInfo.IsIncludedInFormulaBase)
                {
                    item = (FormulaData)formulaSeriesInfo.HLineValue;
                    formulaPackage.Add(item);
                    formulaArea.ReBuildFormulaDataArray();
                }
                else
                {
                    if (object.Equals(formulaPackage, null))
                    {
                        return;
                    }
                    if (seriesIndex >= formulaPackage.Count)
                    {
                        return;
                    }
                    item = formulaPackage[seriesIndex];
                    if (object.Equals(item, null))
                    {
                        return;
                    }
                }
                // Ties the series to the package's formula; the FILLRGN calls below are made on
                // that formula.
                item.ParentFormula = formulaPackage[0].ParentFormula;
                // IsDeleted hides only non-line series; a saved horizontal line is styled whatever
                // its IsDeleted value.
                if (formulaSeriesInfo.IsDeleted && !isSavedLine)
                {
                    item.IsVisible = false;
                }
                else
                {
                    StickRenderType stickType;
                    if (!isSavedLine)
                    {
                        stickType = (StickRenderType)formulaSeriesInfo.BarStickType;
                        item.RenderType = (FormulaRenderType)formulaSeriesInfo.LineRenderType;
                        item.StickType = stickType;
                        item.Dot = (FormulaDot)formulaSeriesInfo.LineDot;
                        item.SameColor = formulaSeriesInfo.IsLineSameColor;
                        item.OneColor = formulaSeriesInfo.IsLineOneColor;
                        item.FormulaUpColor = Color.FromArgb(formulaSeriesInfo.LineUpColor);
                        item.FormulaDownColor = Color.FromArgb(formulaSeriesInfo.LineDownColor);
                        item.ConditionFormats = formulaSeriesInfo.ConditionFormats;
                        if (item.SameColor || item.OneColor)
                        {
                            item.FormulaDownColor = item.FormulaUpColor;
                        }
                        // A saved width of -1 is loaded as 1.
                        item.LineWidth = (formulaSeriesInfo.LineWidth == -1) ? 1 : formulaSeriesInfo.LineWidth;
                        item.DashStyle = (DashStyle)formulaSeriesInfo.LineDashStyle;
                        item.IsVolumeProfileSeries = formulaSeriesInfo.IsVolumeProfileSeries;
                        item.VolumeProfile_UpVolumeColor = Color.FromArgb(formulaSeriesInfo.VolumeProfile_UpVolumeColor);
                        item.VolumeProfile_DownVolumeColor = Color.FromArgb(formulaSeriesInfo.VolumeProfile_DownVolumeColor);
                        item.VolumeProfile_ValueAreaUpColor = Color.FromArgb(formulaSeriesInfo.VolumeProfile_ValueAreaUpColor);
                        item.VolumeProfile_ValueAreaDownColor = Color.FromArgb(formulaSeriesInfo.VolumeProfile_ValueAreaDownColor);
                        item.VolumeProfile_HistogramBoxColor = Color.FromArgb(formulaSeriesInfo.VolumeProfile_HistogramBoxColor);
                        item.VolumeProfile_VolumeProfileLine_Color = Color.FromArgb(formulaSeriesInfo.VolumeProfile_VolumeProfileLine_Color);
                        item.VolumeProfile_WidthPercentageOfTheBox = formulaSeriesInfo.VolumeProfile_WidthPercentageOfTheBox;
                        item.VolumeProfile_VolumeProfileLine_Width = formulaSeriesInfo.VolumeProfile_VolumeProfileLine_Width;
                        item.VolumeProfile_ShowVolumeProfileBars = formulaSeriesInfo.VolumeProfile_ShowVolumeProfileBars;
                        item.VolumeProfile_VolumeProfileLine_Show = formulaSeriesInfo.VolumeProfile_VolumeProfileLine_Show;
                        item.VolumeProfile_VolumeProfileLine_DashStyle = (DashStyle)formulaSeriesInfo.VolumeProfile_VolumeProfileLine_DashStyle;
                        item.VolumeProfile_Placement = (TickerChartLib.Services.VolumeProfileTypes.VolumeProfilePlacement)formulaSeriesInfo.VolumeProfile_Placement;
                    }
                    else
                    {
                        item.SetRegion(formulaSeriesInfo.HLineRgn);
                        if (formulaSeriesInfo.HLineFill)
                        {
                            if (string.Equals(formulaSeriesInfo.HLineRgn, "c23678cf9ac340ae8bc23ac58055bf37"))
                            {
                                item.FillData = item.ParentFormula.FILLRGN(formulaPackage[0] > ((FormulaData)formulaSeriesInfo.HLineValue), formulaPackage[0], (FormulaData)formulaSeriesInfo.HLineValue);
                            }
                            else
                            {
                                item.FillData = item.ParentFormula.FILLRGN(formulaPackage[0] < ((FormulaData)formulaSeriesInfo.HLineValue), formulaPackage[0], (FormulaData)formulaSeriesInfo.HLineValue);
                            }
                            item.FillData.ParentFormula = item.ParentFormula;
                            SolidBrush fillBrush = new SolidBrush(Color.FromArgb(formulaSeriesInfo.HLineColor));
                            // The reloaded fill uses alpha 40, against 50 in
                            // AddFormulaData_HLines_FillRGN, so fills restored from a persistor
                            // are lighter than freshly added ones.
                            fillBrush.Color = Color.FromArgb(40, fillBrush.Color);
                            item.FillData.AreaBrush = fillBrush;
                        }
                        item.SameColor = formulaSeriesInfo.IsLineSameColor;
                        item.OneColor = false;
                        // Lines always use one colour for up and down, with OneColor cleared.
                        item.FormulaUpColor = Color.FromArgb(formulaSeriesInfo.HLineColor);
                        item.FormulaDownColor = item.FormulaUpColor;
                        item.LineWidth = (formulaSeriesInfo.HLineWidth == -1) ? 1 : formulaSeriesInfo.HLineWidth;
                        item.DashStyle = (DashStyle)formulaSeriesInfo.HLineDashStyle;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Sums the package counts of all areas, minus one for the main area. Example: a main area
        /// with 3 packages and two other areas with 1 each gives 2 + 1 + 1 = 4.
        /// </summary>
        public int GetIndicatorsCount()
        {
            int total = 0;
            int lastIndex = this.tickerChartChartControl.ChartWinControl1.Chart.Areas.Count - 1;
            for (int i = 0; i <= lastIndex; i++)
            {
                int count = this.tickerChartChartControl.ChartWinControl1.Chart.Areas[i].Packages.Count;
                if (this.tickerChartChartControl.ChartWinControl1.Chart.Areas[i].IsMain)
                {
                    count--;
                }
                total += count;
            }
            return total;
        }

        /// <summary>
        /// Each channel is drawn from 0 to 126, since Next's upper bound is exclusive; under the
        /// dark theme 127 is added, giving 127 to 253, so colours are light on that theme and dark
        /// on any other. A logged error gives red.
        /// </summary>
        private Color RandomColor()
        {
            try
            {
                int red = this.randomX.Next(0, 0x7f);
                int blue = this.randomX.Next(0, 0x7f);
                int green = this.randomX.Next(0, 0x7f);
                if (ObtaRia.Main.CurrentTheme.GetType() == typeof(ObtaRia.cls_Theme_Dark))
                {
                    red += 0x7f;
                    blue += 0x7f;
                    green += 0x7f;
                }
                return Color.FromArgb(red, green, blue);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
            return Color.Red;
        }

        /// <summary>
        /// Reads the period parameter's value as text; one formula Name gets simple-average colours
        /// and any other gets exponential-average colours.
        /// </summary>
        private Color GetMovingAverageColor(FormulaData tmpFormulaData)
        {
            FormulaBase parentFormula = tmpFormulaData.ParentFormula;
            string name = parentFormula.Name;
            string period = parentFormula.Params["3bf49cf830d04c91a707d9b8f9d67196"].Value;
            if (name == "c59a8fe757cd4bb69e44f40e697246b0")
            {
                return this.GetSimpleMovingAverageColor(period);
            }
            return this.GetExponentialMovingAverageColor(period);
        }

        /// <summary>
        /// Exact string comparison: a period equal to one of the listed values picks its theme
        /// colour, anything else the theme's default simple-average colour.
        /// </summary>
        private Color GetSimpleMovingAverageColor(string period)
        {
            if (period == "a4c9e2f7b3d84e1a9c5f0b6d2e8a7c31")
            {
                return ObtaRia.Main.CurrentTheme.SimpleMovingAverage_10;
            }
            if (period == "b9ac020b77cc4e0c9d3ec3d204b3f6b3")
            {
                return ObtaRia.Main.CurrentTheme.SimpleMovingAverage_20;
            }
            if (period == "438123c9e3b54196aa7b19b6d4028fef")
            {
                return ObtaRia.Main.CurrentTheme.SimpleMovingAverage_35;
            }
            if (period == "7eafc3f38c0748e7af34b3c9230ac38c")
            {
                return ObtaRia.Main.CurrentTheme.SimpleMovingAverage_50;
            }
            if (period == "278bb22044d348cab8de913a9287c16b")
            {
                return ObtaRia.Main.CurrentTheme.SimpleMovingAverage_100;
            }
            if (period == "d5ffeeb6a8c4440fbf9418d6ecb48791")
            {
                return ObtaRia.Main.CurrentTheme.SimpleMovingAverage_200;
            }
            return ObtaRia.Main.CurrentTheme.SimpleMovingAverageDefault;
        }

        /// <summary>
        /// Same scheme as the simple-average lookup, with its own period values and theme colours
        /// and the exponential default as fallback.
        /// </summary>
        private Color GetExponentialMovingAverageColor(string period)
        {
            if (period == "a4c9e2f7b3d84e1a9c5f0b6d2e8a7c31")
            {
                return ObtaRia.Main.CurrentTheme.ExponentialMovingAverage_10;
            }
            if (period == "7eafc3f38c0748e7af34b3c9230ac38c")
            {
                return ObtaRia.Main.CurrentTheme.ExponentialMovingAverage_20;
            }
            if (period == "eab53fec61164628a9325b7c961c793f")
            {
                return ObtaRia.Main.CurrentTheme.ExponentialMovingAverage_35;
            }
            if (period == "e48a7c5edfbc4ae1bd6014fb9ef4c8bb")
            {
                return ObtaRia.Main.CurrentTheme.ExponentialMovingAverage_50;
            }
            if (period == "da79f4536a3042d2b2b46ffa52b08acb")
            {
                return ObtaRia.Main.CurrentTheme.ExponentialMovingAverage_100;
            }
            if (period == "ed1b859a9f84455f9b84d65e213dfae2")
            {
                return ObtaRia.Main.CurrentTheme.ExponentialMovingAverage_200;
            }
            return ObtaRia.Main.CurrentTheme.ExponentialMovingAverageDefault;
        }

        // Events
        public event IndicatorAddedEventHandler IndicatorAdded;

        /// <summary>
        /// Raised by RemoveAllIndicators, RemoveSelectedArea and RemoveFormula when its area
        /// survives; RemoveSeries and UpdateChartOverlayVolume do not raise it.
        /// </summary>
        public event IndicatoRemovedEventHandler IndicatorRemoved;

        // Nested Types
        public delegate void IndicatoRemovedEventHandler(object sender);

        /// <summary>
        /// IndicatorAdded handlers receive the area the indicator went into, which for a new area
        /// already carries its new AreaID.
        /// </summary>
        public delegate void IndicatorAddedEventHandler(object sender, FormulaArea indicatorArea);
    }
}
