/*
 * Shows a fixed-size dialog that lists the user's current subscriptions in a five-column grid. The
 * constructor builds and styles the controls, mirrors them for Arabic, translates the texts and
 * defines the columns. The Load event then shows a spinner and asks CurrentSubscriptionsService
 * for the details, passing FillCurrentSubscriptionsDetails as the callback. That callback closes
 * the dialog on an expired session or a failed load, adds one row per subscription, or shows a
 * single placeholder row when the list is empty. In every case it hides the spinner if the window
 * still has a handle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.CurrentSubscriptions;

namespace TickerChartLive.Views.Dialogs.CurrentSubscriptions
{
    public class CurrentSubscriptionsDialog : CustomDialogBox
    {
        /// <summary>
        /// Loading overlay that covers the area under the title bar while the subscription request
        /// is pending.
        /// </summary>
        private CustomLoadingPanel pnlSpinnerLoader;
        private CustomLabel lblPaidSubscriptions;
        private CustomGrid gridSubscriptionsInfo;
        private CustomButton btnOk;
        private IContainer components;

        /// <summary>
        /// The call order matters. InitializeComponent sets ClientSize first because InitDesigner
        /// sizes and places every control from Width and Height. UpdateLayout must run after
        /// InitDesigner so the controls exist to be mirrored. The grid must exist before
        /// InitCurrentSubscriptionsGrid adds columns. The fetch is tied to Load, so it only starts
        /// when the form is shown.
        /// </summary>
        public CurrentSubscriptionsDialog()
        {
            this.InitializeComponent();
            this.InitDesigner();
            this.UpdateLayout();
            this.SetControlText();
            this.InitCurrentSubscriptionsGrid();
            base.Load += frm_CurrentSubscriptions_Load;
        }

        private void InitDesigner()
        {
            pnlSpinnerLoader = new CustomLoadingPanel();
            lblPaidSubscriptions = new CustomLabel();
            gridSubscriptionsInfo = new CustomGrid();
            btnOk = new CustomButton();
            gridSubscriptionsInfo.BeginInit();
            base.SuspendLayout();
            pnlSpinnerLoader.Location = new Point(2, 31);
            // The size is derived from the form's current dimensions, so it depends on ClientSize
            // already having been set by InitializeComponent.
            pnlSpinnerLoader.Size = new Size(Width - 5, Height - 77);
            pnlSpinnerLoader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lblPaidSubscriptions.BackColor = Color.Transparent;
            lblPaidSubscriptions.Location = new Point(18, 48);
            lblPaidSubscriptions.NonResizableFont = true;
            // The width leaves the same 18 px margin on both sides, so the centered text stays
            // centered on the form.
            lblPaidSubscriptions.Size = new Size(Width - lblPaidSubscriptions.Left * 2, 23);
            lblPaidSubscriptions.SetFont(ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont);
            lblPaidSubscriptions.LabelForeColor = ObtaRia.Main.CurrentTheme.About_Header_FontColor;
            lblPaidSubscriptions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            gridSubscriptionsInfo.Size = new Size(Width - 35, Height - 140);
            gridSubscriptionsInfo.HotTracking = false;
            gridSubscriptionsInfo.LayoutObject.Flags = (EvteRio.Windows.iGridLib.iGLayoutFlags)114;
            gridSubscriptionsInfo.Location = new Point(18, 80);
            gridSubscriptionsInfo.PageCapacity = 300;
            gridSubscriptionsInfo.SingleClickEdit = true;
            gridSubscriptionsInfo.TreeCol = null;
            gridSubscriptionsInfo.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.One;
            gridSubscriptionsInfo.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.None;
            gridSubscriptionsInfo.Grid_Selection_ForeColor = Color.Empty;
            gridSubscriptionsInfo.SelCellsForeColor = Color.Empty;
            gridSubscriptionsInfo.SelCellsForeColorNoFocus = Color.Empty;
            gridSubscriptionsInfo.BorderWidth = 1;
            gridSubscriptionsInfo.BorderColor = ObtaRia.Main.CurrentTheme.Grid_BorderColor;
            gridSubscriptionsInfo.ForeColor = ObtaRia.Main.CurrentTheme.Grid_ForeColor;
            gridSubscriptionsInfo.NonResizableFont = true;
            gridSubscriptionsInfo.ShowHLastRowLine = true;
            // This copies the gridline color as it is now. SetGridDefaultSettings later assigns a
            // new HorizontalGridlinesColor, and that does not change this copied Color value.
            gridSubscriptionsInfo.GroupRowColor = gridSubscriptionsInfo.HorizontalGridlinesColor;
            gridSubscriptionsInfo.GridLines.ExtendMode = EvteRio.Windows.iGridLib.iGGridLinesMode.None;
            gridSubscriptionsInfo.GridLines.VerticalLastCol.Width = 0;
            gridSubscriptionsInfo.FollowGlobalSettings = false;
            // This later assignment replaces the One set above, so rows cannot be selected.
            gridSubscriptionsInfo.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.None;
            // The handler paints alternating row backgrounds from the current theme.
            gridSubscriptionsInfo.CellDynamicFormatting += GridCurrentSubscriptionsOnCellDynamicFormatting;
            btnOk.Size = new Size(95, 22);
            // Centers the 95 px button horizontally: Width / 2 minus 47 (95 / 2 in integer
            // division). It sits 35 px above the bottom edge.
            btnOk.Location = new Point(Width / 2 - btnOk.Width / 2, Height - 35);
            btnOk.NonResizableFont = true;
            btnOk.Click += BtnOk_Click;
            // Add the controls
            Controls.Add(pnlSpinnerLoader);
            Controls.Add(lblPaidSubscriptions);
            Controls.Add(gridSubscriptionsInfo);
            Controls.Add(btnOk);
            // Closes the BeginInit started before the grid was configured.
            gridSubscriptionsInfo.EndInit();
            base.ResumeLayout(false);
        }

        private void SetControlText()
        {
            this.TitleText = TcTextTranslation.ArabizingFormText("Current Subscriptions", 0);
            this.btnOk.Text = TcTextTranslation.ArabizingFormText("Ok", 4);
            this.lblPaidSubscriptions.Text = TcTextTranslation.ArabizingFormText("Current Paid Subscriptions", 10);
        }

        /// <summary>
        /// For Arabic, switches to right-to-left and mirrors each control horizontally with newX =
        /// Width - controlWidth - oldX. For a width of 720, a control 685 px wide at X = 18 moves
        /// to 720 - 685 - 18 = 17.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            this.RightToLeft = RightToLeft.Yes;
            // A hand-written enumeration with disposal in finally, equivalent to a foreach over
            // Controls.
            IEnumerator enumerator = base.Controls.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Control control = (Control)enumerator.Current;
                    control.Location = new Point(base.Width - control.Size.Width - control.Location.X, control.Location.Y);
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                disposable?.Dispose();
            }
        }

        private void frm_CurrentSubscriptions_Load(object sender, EventArgs e)
        {
            // The spinner stays visible until FillCurrentSubscriptionsDetails hides it in its
            // finally block.
            pnlSpinnerLoader.ShowLoadingImage();
            CurrentSubscriptionsService.Instance.GetCurrentSubscriptionsDetails(FillCurrentSubscriptionsDetails);
        }

        /// <summary>
        /// Even row indexes get BackColor1 and odd ones BackColor2, so row 0 uses color 1, row 1
        /// color 2, row 2 color 1 again.
        /// </summary>
        private void GridCurrentSubscriptionsOnCellDynamicFormatting(object sender, EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventArgs e)
        {
            e.BackColor = e.RowIndex % 2 != 0
                ? ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor2
                : ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1;
        }
        
        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown modally closes it with OK.
            base.DialogResult = DialogResult.OK;
        }

        private void InitCurrentSubscriptionsGrid()
        {
            this.SetGridDefaultSettings();
            this.SetGridColumns();
        }

        /// <summary>
        /// Runs after InitDesigner, so these values replace earlier ones. For example, the
        /// last-column vertical gridline becomes 1 px instead of 0. The colors come from the
        /// application-wide grid color settings.
        /// </summary>
        private void SetGridDefaultSettings()
        {
            this.gridSubscriptionsInfo.RowHeader.Visible = false;
            this.gridSubscriptionsInfo.DefaultRow.Height = 35;
            this.gridSubscriptionsInfo.GridLines.Vertical.Width = 1;
            this.gridSubscriptionsInfo.GridLines.Horizontal.Width = 1;
            this.gridSubscriptionsInfo.GridLines.HorizontalLastRow.Width = 1;
            this.gridSubscriptionsInfo.GridLines.VerticalLastCol.Width = 1;
            this.gridSubscriptionsInfo.FocusRect = false;
            this.gridSubscriptionsInfo.ShowVerticalGridlines = true;
            this.gridSubscriptionsInfo.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            this.gridSubscriptionsInfo.ShowHorizontalGridlines = true;
            this.gridSubscriptionsInfo.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            this.gridSubscriptionsInfo.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            this.gridSubscriptionsInfo.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            this.gridSubscriptionsInfo.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            this.gridSubscriptionsInfo.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        private void SetGridColumns()
        {
            // Each column key is used again as a cell key in FillCurrentSubscriptionsDetails and
            // UpdateControlsProperties, so renaming a key means changing it in all three places.
            this.gridSubscriptionsInfo.AddDefaultColumn("Market", TcTextTranslation.ArabizingFormText("Market", 1), 128, false, false, false);
            this.gridSubscriptionsInfo.AddDefaultColumn("Type", TcTextTranslation.ArabizingFormText("Type", 2), 157, false, false, false);
            this.gridSubscriptionsInfo.AddDefaultColumn("StartDate", TcTextTranslation.ArabizingFormText("Start Date", 5), 100, false, false, false);
            this.gridSubscriptionsInfo.AddDefaultColumn("EndDate", TcTextTranslation.ArabizingFormText("End Date", 3), 100, false, false, false);
            // This column has an empty header.
            this.gridSubscriptionsInfo.AddDefaultColumn("Paid Status", "", 198, false, false, false);
            IEnumerator enumerator = this.gridSubscriptionsInfo.Cols.GetEnumerator();
            try
            {
                // Left-aligns headers and cells in every column and locks column order and width.
                while (enumerator.MoveNext())
                {
                    EvteRio.Windows.iGridLib.Collections.iGCol iGCol = (EvteRio.Windows.iGridLib.Collections.iGCol)enumerator.Current;
                    iGCol.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
                    iGCol.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
                    iGCol.AllowMoving = false;
                    iGCol.AllowSizing = false;
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                disposable?.Dispose();
            }
        }

        /// <summary>
        /// Receives the service response. A single try/finally ensures the spinner is hidden
        /// whichever branch returns.
        /// </summary>
        private void FillCurrentSubscriptionsDetails(TickerChartLive.Loaders.Base.LoaderResponse<List<SubscriptionInfo>> response)
        {
            try
            {
                // Without a window handle, for example after the dialog was closed, nothing is
                // touched.
                if (!IsHandleCreated)
                {
                    return;
                }
                // An expired session closes the dialog with Cancel and shows no message.
                if (response.IsSessionExpired)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }
                if (!response.IsSuccess)
                {
                    // Any other failure shows a translated error box before closing with Cancel.
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "",
                        TcTextTranslation.ArabizingFormText("Unable to load current subscriptions", 9)), this, false);
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }
                List<SubscriptionInfo>.Enumerator enumerator = response.Data.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SubscriptionInfo subscriptionInfo = enumerator.Current;
                        EvteRio.Windows.iGridLib.iGRow iGRow = gridSubscriptionsInfo.Rows.Add();
                        iGRow.Cells["Market"].Value = subscriptionInfo.Market;
                        iGRow.Cells["Type"].Value = subscriptionInfo.Type;
                        // The format pads the day to two digits but not the month, so day 5 of
                        // month 3 is shown as 05/3/ followed by the four-digit year.
                        iGRow.Cells["StartDate"].Value = ConversionUtils.ToString(subscriptionInfo.StartDate, "dd/M/yyyy");
                        iGRow.Cells["EndDate"].Value = ConversionUtils.ToString(subscriptionInfo.EndDate, "dd/M/yyyy");
                        iGRow.Cells["Paid Status"].Value = subscriptionInfo.PaidStatus;
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
                // An empty list yields no rows. A single unselectable group row then shows a
                // centered message, and the method returns before UpdateControlsProperties.
                if (gridSubscriptionsInfo.Rows.Count <= 0)
                {
                    EvteRio.Windows.iGridLib.iGRow iGRow2 = gridSubscriptionsInfo.Rows.Add();
                    iGRow2.Type = EvteRio.Windows.iGridLib.iGRowType.ManualGroupRow;
                    iGRow2.Selectable = false;
                    iGRow2.RowTextCell.Style = new EvteRio.Windows.iGridLib.iGCellStyle();
                    iGRow2.RowTextCell.Style.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
                    iGRow2.RowTextCell.Value = TcTextTranslation.ArabizingFormText("No Current Subscriptions Found!", 11);
                    return;
                }
                // Reached only when at least one subscription row was added.
                UpdateControlsProperties();
            }
            finally
            {
                // The same handle check as above, so the spinner is hidden only while the window
                // exists.
                if (IsHandleCreated)
                {
                    pnlSpinnerLoader.HideLoadingImage();
                }
            }
        }

        private void UpdateControlsProperties()
        {
            // With enough rows to show a vertical scrollbar, Paid Status is resized from
            // StartDate's width. With StartDate at 100 and a 17 px scrollbar, it becomes 100 - 17
            // - 1 = 82.
            if (gridSubscriptionsInfo.VScrollBar.Visible)
            {
                gridSubscriptionsInfo.Cols["Paid Status"].Width = gridSubscriptionsInfo.Cols["StartDate"].Width - gridSubscriptionsInfo.VScrollBar.Width - 1;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container created in InitializeComponent, then lets the base
            // form release the rest.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a 720x337 client area with no resizing and no maximize or minimize buttons.
        /// InitDesigner derives its positions and sizes from these dimensions.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(720, 337);
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
        }
    }
}
