using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ScrollBar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartDocking.Docking;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
        public class CompanyOveriewCorporateActionsControl : UserControl, IContextMenuInfo
        {
               /// <summary>
               /// The handler receives the statement type to open. This control always passes
               /// CorporateActions.
               /// </summary>
               public delegate void SeeMoreEventHandler(CompanyFinancialStatementType type);

               private string _companySymbol;

               private CustomLabel lblTitle;

               private CustomGrid grdReportFields;

               private CustomLinkLabel lnkMore;

               private ContextMenuSymbolControl cntxMenu;

               private IContainer components;

               public string CompanySymbol
               {
                      get
                      {
                             return _companySymbol;
                      }
                      set
                      {
                             _companySymbol = value;
                      }
               }

               public event SeeMoreEventHandler SeeMoreClicked;

               public CompanyOveriewCorporateActionsControl()
               {
                      InitializeComponent();
                      InitDesigner();
                      SetControlsText();
                      UpdateLayout();
                      BuildContextMenu();
                      SizeChanged += CompanOveriewFinancialIndicatorsControl_SizeChanged;
               }

               private void InitDesigner()
               {
                      lblTitle = new CustomLabel();
                      grdReportFields = new CustomGrid();
                      lnkMore = new CustomLinkLabel();
                      ((ISupportInitialize)grdReportFields).BeginInit();
                      lblTitle.BackColor = Color.Transparent;
                      lblTitle.LabelForeColor = ObtaRia.Main.CurrentTheme.OverviewSemiEnabledForeColor;
                      lblTitle.Location = new Point(2, 10);
                      // Width is still the default size here. SizeChanged corrects these sizes
                      // once the control is actually laid out.
                      lblTitle.Size = new Size(Width - 10, 21);
                      lblTitle.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
                      lblTitle.NonResizableFont = true;
                      grdReportFields.ForeColor = ObtaRia.Main.CurrentTheme.OverviewSemiActiveForeColor;
                      grdReportFields.Location = new Point(2, lblTitle.Bottom);
                      grdReportFields.BorderStyle = iGBorderStyle.None;
                      grdReportFields.Grid_Selection_ForeColor = Color.Empty;
                      grdReportFields.HotTracking = false;
                      grdReportFields.LayoutObject.Flags = (iGLayoutFlags.LayoutCalcWidthEnabled | iGLayoutFlags.LayoutCols | iGLayoutFlags.LayoutRows);
                      grdReportFields.PageCapacity = 300;
                      grdReportFields.SelCellsForeColor = Color.Empty;
                      grdReportFields.SelCellsForeColorNoFocus = Color.Empty;
                      grdReportFields.SelectionMode = iGSelectionMode.One;
                      grdReportFields.ShowHorizontalGridlines = true;
                      grdReportFields.SingleClickEdit = true;
                      grdReportFields.RowHeader.Visible = false;
                      grdReportFields.FollowGlobalSettings = false;
                      grdReportFields.ShowVerticalGridlines = false;
                      grdReportFields.ShowVLastColLine = false;
                      grdReportFields.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
                      grdReportFields.ShowHorizontalGridlines = false;
                      grdReportFields.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
                      grdReportFields.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
                      grdReportFields.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
                      grdReportFields.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
                      grdReportFields.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
                      grdReportFields.Header.BackColor = Color.Transparent;
                      grdReportFields.Header.Visible = false;
                      grdReportFields.Size = new Size(Width - 10, 65);
                      grdReportFields.VScrollBar.Visibility = iGScrollBarVisibility.Never;
                      grdReportFields.HScrollBar.Visibility = iGScrollBarVisibility.Never;
                      grdReportFields.NonResizableFont = true;
                      grdReportFields.CellDynamicFormatting += CustomIGrid1_CellDynamicFormatting;
                      grdReportFields.Resize += GridReportsFields_Resize;
                      lnkMore.BackColor = Color.Transparent;
                      lnkMore.LinkBehavior = LinkBehavior.NeverUnderline;
                      lnkMore.AutoSize = true;
                      // Placed under the grid using its fixed 65 px height; later resizes change
                      // only widths, so this vertical position stays valid.
                      lnkMore.Location = new Point(2, grdReportFields.Bottom + 5);
                      lnkMore.TabStop = true;
                      lnkMore.NonResizableFont = true;
                      lnkMore.LinkClicked += LnkMore_LinkClicked;
                      Controls.Add(lblTitle);
                      Controls.Add(grdReportFields);
                      Controls.Add(lnkMore);
                      ((ISupportInitialize)grdReportFields).EndInit();
                      // Matches no SuspendLayout in this class. Passing false avoids forcing a
                      // layout before the first size is known.
                      ResumeLayout(false);
               }

               private void SetControlsText()
               {
                      lblTitle.Text = TcTextTranslation.ArabizingFormText("التوزيعات النقدية والإستثنائية", 74);
                      lnkMore.Text = TcTextTranslation.ArabizingFormText("عرض المزيد: الأحداث المؤسسية", 128);
               }

               private void UpdateLayout()
               {
                      // Non-Arabic layouts keep the left-aligned positions set in InitDesigner.
                      if (!GlobalFlags.IsArabic)
                      {
                             return;
                      }
                      foreach (Control control in Controls)
                      {
                             // Mirrors each control horizontally by keeping its right-hand gap
                             // equal to its old left-hand gap. It must only run on left-anchored
                             // positions. The SizeChanged handler resets Left to 2 before calling
                             // this so that repeated resizes don't flip controls back.
                             control.Location = new Point(Width - control.Width - control.Location.X, control.Location.Y);
                      }
               }

               public void LoadData(List<CompanyCorporateActionInfoResponse> corporateActions)
               {
                      // LoadData can be called after the control is closed, for example when a
                      // response arrives late. Touching the grid then would fail, so the call is
                      // ignored.
                      if (IsDisposed)
                      {
                             return;
                      }
                      try
                      {
                             // Rows and columns are rebuilt on every load, so calling LoadData
                             // again replaces the previous values instead of appending to them.
                             grdReportFields.Rows.Clear();
                             grdReportFields.Cols.Clear();
                             iGCol iGCol = grdReportFields.AddDefaultColumn("Name", "", 50, false, false, false);
                             iGCol.AllowMoving = false;
                             iGCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                             iGCol iGCol2 = grdReportFields.AddDefaultColumn("Value", "", 50, false, false, false);
                             iGCol2.AllowMoving = false;
                             iGCol2.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
                             // Freezes the Name column so that it stays put if the grid scrolls
                             // horizontally.
                             grdReportFields.FrozenArea.ColCount = iGCol.Order + 1;
                             // Exactly three fixed rows; the switch below fills one field of the
                             // response per row index.
                             grdReportFields.Rows.Count = 3;
                             // Only the first entry is shown, so the caller's list order decides
                             // which distribution appears. A null or empty list throws here; the
                             // finally block still sizes the columns before the exception leaves.
                             CompanyCorporateActionInfoResponse companyCorporateActionInfoResponse = corporateActions[0];
                             for (int i = 0; i < grdReportFields.Rows.Count; i++)
                             {
                                    iGRow iGRow = grdReportFields.Rows[i];
                                    switch (i)
                                    {
                                    case 0:
                                           iGRow.Cells["Name"].Value = TcTextTranslation.ArabizingFormText("فئة الحدث", 58);
                                           iGRow.Cells["Value"].Value = companyCorporateActionInfoResponse.CategoryTranslation;
                                           break;
                                    case 1:
                                           iGRow.Cells["Name"].Value = TcTextTranslation.ArabizingFormText("المبلغ", 66);
                                           iGRow.Cells["Value"].Value = FinancialDataService.Instance.GetFinancailFieldFormattedValue(companyCorporateActionInfoResponse.Amount, false);
                                           break;
                                    case 2:
                                           iGRow.Cells["Name"].Value = TcTextTranslation.ArabizingFormText("بتاريخ", 55);
                                           iGRow.Cells["Value"].Value = FinancialDataService.Instance.FormatFinancialFieldDate(companyCorporateActionInfoResponse.Date);
                                           break;
                                    }
                             }
                      }
                      finally
                      {
                             // This runs in finally so the columns are always re-fitted, even when
                             // filling the rows fails. AutoWidth must come before
                             // UpdateColumnsMinimumWidth, because the fitted widths become the
                             // minimums that DoResize adds spare space to.
                             grdReportFields.Cols.AutoWidth();
                             UpdateColumnsMinimumWidth();
                             DoResize();
                      }
               }

               private void UpdateColumnsMinimumWidth()
               {
                      foreach (iGCol iGCol in grdReportFields.Cols)
                      {
                             // Freezes the content-fitted width as the floor, so later resizes
                             // only add space and never cut text.
                             iGCol.MinWidth = iGCol.Width;
                      }
               }

               private int GetGridMinimumWidth()
               {
                      int minimumWidth = 0;
                      foreach (iGCol iGCol in grdReportFields.Cols)
                      {
                             minimumWidth += iGCol.MinWidth;
                      }
                      return minimumWidth;
               }

               private void DoResize()
               {
                      // Without columns, the division below would divide by zero. This happens
                      // when a resize fires before LoadData has built any columns.
                      if (grdReportFields.Cols.Count == 0)
                      {
                             return;
                      }
                      int availableWidth = grdReportFields.Width;
                      // The vertical bar is set to Never, so this usually subtracts nothing. It
                      // keeps the sum correct if that setting changes.
                      if (grdReportFields.VScrollBar.Visible)
                      {
                             availableWidth -= grdReportFields.VScrollBar.Width;
                      }
                      // Spare width is split evenly over the columns on top of each one's minimum.
                      // Example: 300 px wide, minimums 120 and 80, two columns: each gets (300 -
                      // 200) / 2 = 50 extra, giving 170 and 130. If the grid is narrower than the
                      // minimums, the share is negative and columns shrink below MinWidth. Integer
                      // division can leave up to Cols.Count - 1 pixels unused.
                      int extraWidth = (availableWidth - GetGridMinimumWidth()) / grdReportFields.Cols.Count;
                      foreach (iGCol iGCol in grdReportFields.Cols)
                      {
                             iGCol.Width = iGCol.MinWidth + extraWidth;
                      }
               }

               private void CompanOveriewFinancialIndicatorsControl_SizeChanged(object sender, System.EventArgs e)
               {
                      // Positions are reset to the left-to-right baseline first, because
                      // UpdateLayout mirrors from whatever Left currently holds.
                      lblTitle.Left = 2;
                      grdReportFields.Left = 2;
                      lnkMore.Left = 2;
                      // Widening the grid raises its Resize event, which re-spreads the column
                      // widths through DoResize.
                      lblTitle.Width = Width - 5;
                      grdReportFields.Width = Width - 5;
                      UpdateLayout();
               }

               private void LnkMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
               {
                      // With no subscriber, the click does nothing.
                      if (SeeMoreClicked != null)
                      {
                             SeeMoreClicked(CompanyFinancialStatementType.CorporateActions);
                      }
               }

               private void CustomIGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
               {
                      // Alternate row shading is worked out per cell on each paint, so it follows
                      // the current theme without the rows being restyled.
                      Color backColor = ((e.RowIndex % 2 == 0) ? ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1 : ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor2);
                      e.BackColor = backColor;
                      // Column 1, rows 1 and 2, hold the amount and the date, so they get the
                      // numeric font. Row 0 holds text and keeps the grid font.
                      if (e.ColIndex == 1 && (e.RowIndex == 1 || e.RowIndex == 2))
                      {
                             e.Font = ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont;
                      }
               }

               private void GridReportsFields_Resize(object sender, System.EventArgs e)
               {
                      DoResize();
               }

               private void BuildContextMenu()
               {
                      // The menu is given this control as its IContextMenuInfo source. The symbol
                      // and grid it acts on come from the getters below.
                      cntxMenu = new ContextMenuSymbolControl(175, this);
                      grdReportFields.ContextMenuStrip = cntxMenu;
                      cntxMenu.AddItem_OpenInScreenItem();
                      cntxMenu.AddItem_ExportTo(false, true);
               }

               public AutoLinkColor GetAutoLinkColor()
               {
                      return AutoLinkColor.None;
               }

               public string GetCompanySymbol()
               {
                      return CompanySymbol;
               }

               public string GetCompanyPrice()
               {
                      // There is no price, watchlist or multi-selection here. The remaining
                      // interface members return empty values, and the menu has only open and
                      // export items.
                      return null;
               }

               public string GetWatchListID()
               {
                      return null;
               }

               public CustomGrid GetGrid()
               {
                      return grdReportFields;
               }

               public void SelectWatchlist(string watchlistID)
               {
               }

               public List<string> GetSelectedSymbols()
               {
                      return new List<string>();
               }

               protected override void Dispose(bool disposing)
               {
                      // The child controls and the menu are not in components. They are released
                      // through the Controls collection and the grid's ContextMenuStrip, not here.
                      if (disposing && components != null)
                      {
                             components.Dispose();
                      }
                      base.Dispose(disposing);
               }

               private void InitializeComponent()
               {
                      components = new System.ComponentModel.Container();
                      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
               }
        }
}
