/*
 * Shows the uploaded filters from MarketWatchFilterService in a three-column grid and lets the
 * user delete them one at a time with a Delete button drawn in each row. The constructor builds
 * the form and controls, then applies text, column setup and, for Arabic, a mirrored layout. On
 * Load each filter becomes a row keyed by its ID, and a CustomGridButton is stored under the same
 * key in deleteButtons. The draw, hover and click handlers find a row's button through that key,
 * so rows and dictionary entries must be added and removed together. Setup steps and grid handlers
 * catch every exception and log it to ServerLogger instead of letting it escape.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using Microsoft.VisualBasic.CompilerServices;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomGridControl;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Filter
{
    [DesignerGenerated()]
    public partial class EditUploadedFiltersDialog : CustomDialogBox
    {
        /// <summary>
        /// Delete buttons keyed by grid row key, which is the filter ID; a row's Delete cell is
        /// drawn and clickable only while its key is present here.
        /// </summary>
        private Dictionary<string, CustomGridButton> deleteButtons;
        /// <summary>
        /// Dialog that performs the actual deletion when a Delete cell is clicked.
        /// </summary>
        private NewConditionDialog callerForm;
        internal CustomLabel lblUploadedFilters;
        internal CustomGrid customGrid;
        internal CustomButton btnClose;
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private Container components;
        public EditUploadedFiltersDialog(NewConditionDialog callerForm)
        {
            // Created outside the try so the grid handlers find a dictionary even if the setup
            // below throws.
            this.deleteButtons = new Dictionary<string, CustomGridButton>();
            try
            {
                // InitializeComponent sizes the form and InitDesigner creates the label, grid and
                // button, so both must run before the steps below touch those controls.
                this.InitializeComponent();
                this.InitDesigner();
                this.IsResizable = false;
                this.ShowMaxButton = false;
                this.ShowMinButton = false;
                this.callerForm = callerForm;
                this.SetControlsDirection();
                this.SetControlsText();
                this.setControlsProperties();
                // Runs last because it mirrors positions using the final form width and the
                // control positions set by InitDesigner.
                this.UpdateLayout();
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the dialog can still be shown partly set up.
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Stripes rows by index parity: row 0 gets DefaultColumnColor1, row 1 gets
        /// DefaultColumnColor2, row 2 gets Color1 again, and so on.
        /// </summary>
        private void customGrid_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                iGCell iGCell = this.customGrid.Cells[e.RowIndex, e.ColIndex];
                Color defaultColumnColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
                Color defaultColumnFontColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
                Color defaultColumnColor2 = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2;
                Color defaultColumnFontColor2 = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
                checked
                {
                    e.BackColor = ((e.RowIndex % 2 == 0) ? defaultColumnColor : defaultColumnColor2);
                    e.ForeColor = ((e.RowIndex % 2 == 0) ? defaultColumnFontColor : defaultColumnFontColor2);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        private void SetControlsDirection()
        {
            try
            {
                // Mirrors the whole form for Arabic; UpdateLayout does the matching move of each
                // control's position.
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        private void SetControlsText()
        {
            try
            {
                // Each visible string goes through TcTextTranslation.ArabizingFormText with its
                // own numeric id, and the returned text is shown.
                this.TitleText = TcTextTranslation.ArabizingFormText("Edit Uploaded Filters".ToString(), 47);
                this.btnClose.Text = TcTextTranslation.ArabizingFormText("Close".ToString(), 48);
                this.lblUploadedFilters.Text = TcTextTranslation.ArabizingFormText("Uploaded Filters:".ToString(), 46);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        private void setControlsProperties()
        {
            try
            {
                // Header presses and the row header are turned off; the grid has only the three
                // columns set up below.
                this.customGrid.Header.AllowPress = false;
                this.customGrid.RowHeader.Visible = false;
                this.customGrid.Cols.Count = 3;
                // The keys Name, UploadedDate and Delete are how Load and the handlers address
                // cells, so a key renamed here must be renamed there too.
                this.customGrid.Cols[0].Key = "Name".ToString();
                this.customGrid.Cols[0].Text = TcTextTranslation.ArabizingFormText("Filter Name".ToString(), 49);
                this.customGrid.Cols[0].Width = 290;
                this.customGrid.Cols[0].ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                this.customGrid.Cols[0].CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                this.customGrid.Cols[0].CellStyle.ReadOnly = iGBool.NotSet;
                this.customGrid.Cols[0].CellStyle.Selectable = iGBool.True;
                // Sorting is off, so rows stay in the order Load added them.
                this.customGrid.Cols[0].SortType = iGSortType.None;
                this.customGrid.Cols[0].AllowSizing = false;
                this.customGrid.Cols[0].AllowMoving = false;
                this.customGrid.Cols[0].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
                this.customGrid.Cols[1].Key = "UploadedDate".ToString();
                this.customGrid.Cols[1].Text = TcTextTranslation.ArabizingFormText("Uploaded Periode".ToString(), 50);
                this.customGrid.Cols[1].Width = 290;
                this.customGrid.Cols[1].ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                this.customGrid.Cols[1].CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                this.customGrid.Cols[1].CellStyle.ReadOnly = iGBool.NotSet;
                this.customGrid.Cols[1].CellStyle.Selectable = iGBool.True;
                this.customGrid.Cols[1].SortType = iGSortType.None;
                this.customGrid.Cols[1].AllowSizing = false;
                this.customGrid.Cols[1].AllowMoving = false;
                this.customGrid.Cols[1].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
                // The Delete column has no header text; its content is drawn entirely by
                // customGrid_CustomDrawCellForeground.
                this.customGrid.Cols[2].Key = "Delete".ToString();
                this.customGrid.Cols[2].Width = 60;
                this.customGrid.Cols[2].ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                this.customGrid.Cols[2].CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                this.customGrid.Cols[2].CellStyle.ReadOnly = iGBool.NotSet;
                this.customGrid.Cols[2].CellStyle.Selectable = iGBool.True;
                this.customGrid.Cols[2].SortType = iGSortType.None;
                this.customGrid.Cols[2].AllowSizing = false;
                this.customGrid.Cols[2].AllowMoving = false;
                this.customGrid.Cols[2].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
                // Foreground custom drawing on this column is what makes the grid raise
                // CustomDrawCellForeground for its cells.
                this.customGrid.Cols[2].CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
                this.customGrid.DefaultRow.Height = 21;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Mirrors each control's left offset to the right side: new X is form width minus control
        /// width minus old X. With a width of 660, the Close button at X 12 and 80 wide moves to
        /// 660 - 80 - 12 = 568. Running it a second time moves everything back, so it must run only
        /// once.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    this.lblUploadedFilters.Location = new Point(base.Width - this.lblUploadedFilters.Size.Width - this.lblUploadedFilters.Location.X, this.lblUploadedFilters.Location.Y);
                    this.customGrid.Location = new Point(base.Width - this.customGrid.Size.Width - this.customGrid.Location.X, this.customGrid.Location.Y);
                    this.btnClose.Location = new Point(base.Width - this.btnClose.Size.Width - this.btnClose.Location.X, this.btnClose.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Fills the grid from the service's uploaded-filter list, giving each row its filter ID as
        /// key and creating that row's delete button.
        /// </summary>
        private void frm_EditUploadedFilters_Load(object sender, EventArgs e)
        {
            try
            {
                // Only the dictionary is cleared here; rows already in the grid are left as they
                // are.
                this.deleteButtons.Clear();
                using (List<UploadedFilterInfo>.Enumerator enumerator = MarketWatchFilterService.Instance.UploadedFilters().GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        UploadedFilterInfo current = enumerator.Current;
                        iGRow iGRow = this.customGrid.Rows.Add();
                        iGRow.Key = current.ID;
                        iGRow.Cells["Name"].Value = current.Name;
                        iGRow.Cells["UploadedDate"].Value = current.UploadDate;
                        // The button holds the row key, and customGrid_CellMouseEnter passes that
                        // same kind of key to every button's SetMouseHover.
                        CustomGridButton customGridButton = new CustomGridButton(iGRow.Key);
                        // A repeated filter ID makes Dictionary.Add throw; the catch logs it and
                        // the remaining filters are not loaded.
                        this.deleteButtons.Add(iGRow.Key, customGridButton);
                        customGridButton.DrawBorder = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Deletes a filter when a Delete cell with a known row key is pressed; presses in other
        /// columns do nothing.
        /// </summary>
        private void CustomGridOnCellMouseDown(object sender, iGCellMouseDownEventArgs e)
        {
            try
            {
                iGCell iGCell = this.customGrid.Cells[e.RowIndex, e.ColIndex];
                if (Operators.CompareString(iGCell.ColKey, "Delete".ToString(), false) == 0 && this.deleteButtons.ContainsKey(iGCell.RowKey))
                {
                    // The caller deletes first; if that throws, the catch logs it and the row and
                    // button stay.
                    this.callerForm.DeleteUploadedFilter(iGCell.RowKey, false);
                    // The entry is removed before the row so that the repaint from Refresh no
                    // longer finds a button for this key.
                    this.deleteButtons.Remove(iGCell.RowKey);
                    // The row is found again by key because indexes shift after earlier deletions.
                    this.customGrid.Rows.RemoveAt(this.customGrid.Rows[iGCell.RowKey].Index);
                    this.customGrid.Refresh();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// On entering a Delete cell, the hovered row key is passed to every button's
        /// SetMouseHover, and the grid is repainted.
        /// </summary>
        private void customGrid_CellMouseEnter(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            try
            {
                iGCell iGCell = this.customGrid.Cells[e.RowIndex, e.ColIndex];
                if (Operators.CompareString(iGCell.ColKey, "Delete".ToString(), false) == 0 && this.deleteButtons.ContainsKey(iGCell.RowKey))
                {
                    using (Dictionary<string, CustomGridButton>.ValueCollection.Enumerator enumerator = this.deleteButtons.Values.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            enumerator.Current.SetMouseHover(iGCell.RowKey);
                        }
                    }
                    this.customGrid.Refresh();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Leaving any Delete cell clears hover on all buttons, with no check on the row key, so no
        /// button stays highlighted.
        /// </summary>
        private void customGrid_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            try
            {
                iGCell iGCell = this.customGrid.Cells[e.RowIndex, e.ColIndex];
                if (Operators.CompareString(iGCell.ColKey, "Delete".ToString(), false) == 0)
                {
                    using (Dictionary<string, CustomGridButton>.ValueCollection.Enumerator enumerator = this.deleteButtons.Values.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            enumerator.Current.IsMouseHover = false;
                        }
                    }
                    this.customGrid.Refresh();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Paints the row's delete button into the cell area of the Delete column.
        /// </summary>
        private void customGrid_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            try
            {
                iGCell iGCell = this.customGrid.Cells[e.RowIndex, e.ColIndex];
                if (Operators.CompareString(iGCell.ColKey, "Delete".ToString(), false) == 0 && this.deleteButtons.ContainsKey(iGCell.RowKey))
                {
                    CustomGridButton customGridButton = this.deleteButtons[iGCell.RowKey];
                    // Bounds are reset on every paint so the button follows the cell when the grid
                    // scrolls or resizes.
                    customGridButton.ClientRectangle = e.Bounds;
                    // The translated caption is set on each paint, just before DrawMe.
                    customGridButton.Text = TcTextTranslation.ArabizingFormText("Delete".ToString(), 51);
                    customGridButton.DrawMe(e.Graphics);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Disposes the components container; the controls in Controls are disposed by the base
        /// Control.Dispose.
        /// </summary>
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The title label, the grid of uploaded filters under it and the Close button at the
        /// bottom; the grid's handlers stripe the rows, draw and run the delete buttons.
        /// </summary>
        private void InitDesigner()
        {
            this.lblUploadedFilters = new CustomLabel();
            this.customGrid = new CustomGrid();
            this.btnClose = new CustomButton();
            // Layout is suspended while the three controls are placed and added, then resumed
            // without forcing an immediate layout.
            base.SuspendLayout();

            this.lblUploadedFilters.AutoSize = true;
            this.lblUploadedFilters.BackColor = Color.Transparent;
            this.lblUploadedFilters.Location = new Point(12, 40);
            this.lblUploadedFilters.Name = "lblUploadedFilters";
            this.lblUploadedFilters.NonResizableFont = true;

            this.customGrid.Location = new Point(12, 65);
            this.customGrid.Name = "customGrid";
            this.customGrid.Size = new Size(636, 150);
            // The grid's five handlers are wired here and nowhere else in the form.
            this.customGrid.CellDynamicFormatting += this.customGrid_CellDynamicFormatting;
            this.customGrid.CellMouseDown += this.CustomGridOnCellMouseDown;
            this.customGrid.CellMouseEnter += this.customGrid_CellMouseEnter;
            this.customGrid.CellMouseLeave += this.customGrid_CellMouseLeave;
            this.customGrid.CustomDrawCellForeground += this.customGrid_CustomDrawCellForeground;

            // When the dialog is shown with ShowDialog, clicking Close ends it with Cancel without
            // any click handler.
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(12, 225);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(80, 28);
            this.btnClose.NonResizableFont = true;

            this.Controls.Add(this.lblUploadedFilters);
            this.Controls.Add(this.customGrid);
            this.Controls.Add(this.btnClose);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Sets a fixed 660 by 265 client size, with MaximumSize equal to it, and hooks the Load
        /// event that fills the grid.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new Container();
            base.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "Edit Uploaded Filters".ToString();
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.Load += this.frm_EditUploadedFilters_Load;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(660, 265);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(660, 265);
            this.MinimizeBox = false;
            this.Name = "EditUploadedFiltersDialog".ToString();
            this.ShowIcon = false;
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
