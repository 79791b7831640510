/*
 * Shows the per-order outcome of a multi-order cancel request in a fixed-size dialog with a
 * message label, a two-column grid and a close button. The constructor stores the response and the
 * theme colours, then runs a fixed sequence: base size, building the controls, setting their text,
 * optional right-to-left mirroring, creating the grid columns, and filling the rows. Each result
 * becomes a row holding its client order id and either a success text or the server's error
 * message, and the result object is kept on the status cell. The status cell's painter reads that
 * stored result to choose the success or failure colour, while the grid alternates row
 * backgrounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Common;
using Common.ServerLogger;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Loaders.Trading;
using TickerChartLive.Loaders.Trading.LorriLix;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Trading.LorriLix;

namespace TickerChartLive.Views.Dialogs.Trading.LorriLix
{
    public partial class LorriLixCancelSeveralOrdersStatusDialog : CustomDialogBox
    {
        // The keys of the orders grid's columns.
        private const string _GridOrderCol_ClOrdId = "ClOrdId";
        private const string _GridOrderCol_OrderStatus = "OrderStatus";
        // The result is kept on the status cell, the one column drawn by the dialog.
        private const string _GridOrderCol_OrderDetails = _GridOrderCol_OrderStatus;

        /// <summary>
        /// The success and failure colours are read from the current theme once, in the
        /// constructor, so a theme change while the dialog is open does not recolour the rows.
        /// </summary>
        private Color _succeessOrderColor;
        private Color _failedOrderColor;
        /// <summary>
        /// The cancel response whose Result is enumerated by FillData; it is set before any row is
        /// built.
        /// </summary>
        private LorriLixResponse _response;
        private CustomLabel _lblMsg;
        private CustomGrid _grdOrder;
        private CustomButton btnClose;
        private System.ComponentModel.IContainer components;
        #region UI Component

        #region Init Designer

     
        /// <summary>
        /// Initializes a new instance of the <see cref="LorriLixCancelSeveralOrdersStatusDialog" /> class.
        /// </summary>
        /// <param name="response">The cancel response.</param>
        public LorriLixCancelSeveralOrdersStatusDialog(LorriLixResponse response)
        {
            // The theme's price-up and price-down font colours are reused as the success and
            // failure colours for the status text.
            _succeessOrderColor = ObtaRia.Main.CurrentTheme.Grid_Price_Up_FontColor;
            _failedOrderColor = ObtaRia.Main.CurrentTheme.Grid_Price_Down_FontColor;
            _response = response;

            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            // InitializeComponent must run before InitDesinger, because the control bounds are
            // computed from the form's Width, Height, Right and Bottom, which only reach their
            // final values once ClientSize is set there. UpdateLayout must follow InitDesinger so
            // that it mirrors controls that already exist, and InitGrid must come before FillData
            // so that the column keys exist when cells are assigned.
            InitializeComponent();

            InitDesinger();
            SetControlsText();
            UpdateLayout();
            InitGrid();
            FillData();
        }
        private void InitDesinger()
        {
            _lblMsg = new CustomLabel();
            _grdOrder = new CustomGrid();
            btnClose = new CustomButton();


            SuspendLayout();

            _lblMsg.BackColor = Color.Transparent;
            _lblMsg.Location = new Point(20, 45);
            // The label and grid keep a 20-pixel margin on both sides, so each is 40 pixels
            // narrower than the form.
            _lblMsg.Size = new Size(Width - 40, 21);
            _lblMsg.NonResizableFont = true;


            _grdOrder.BackColor = Color.Transparent;
            _grdOrder.BorderColor = _grdOrder.HorizontalGridlinesColor;
            _grdOrder.BorderStyle = iGBorderStyle.Flat;
            _grdOrder.Location = new Point(20, _lblMsg.Bottom + 15);
            // The grid takes the space between the label and the button row, which is the form
            // height minus 150 pixels.
            _grdOrder.Size = new Size(Width - 40, Height - 150);
            _grdOrder.FollowGlobalSettings = false;
            _grdOrder.NonResizableFont = true;
            _grdOrder.CustomDrawCellForeground += GridOrders_CustomDrawCellForeground;
            _grdOrder.CellDynamicFormatting += GridOrders_CellDynamicFormatting;

            btnClose.BackColor = Color.Transparent;
            btnClose.Size = new Size(80, 23);
            // The close button is placed 20 pixels from the right edge and 12 pixels above the
            // bottom edge, using its own size.
            btnClose.Location = new Point(Right - btnClose.Width - 20, Bottom - btnClose.Height - 12);
            btnClose.NonResizableFont = true;
            btnClose.Click += BtnClose_Click;
            
            Controls.Add(_lblMsg);
            Controls.Add(_grdOrder);
            Controls.Add(btnClose);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion


        #endregion

        #region Methods

        #region Global

        private void SetControlsText()
        {
            TitleText = "حالة تنفيذ سحب الطلبات".ArabizingFormText(0); 
            _lblMsg.Text = "تم تنفيذ أوامر سحب الطلبات .. فيما يلي حالة السحب".ArabizingFormText(1); 
            
            btnClose.Text = "إغلاق".ArabizingFormText(2);
        }

        private void UpdateLayout()
        {
            // Mirroring is only done for the Arabic interface; otherwise the left-to-right
            // positions set in InitDesinger stay as they are.
            if (!GlobalFlags.IsArabic) return;

            RightToLeft = RightToLeft.Yes;
            // Each control's X position is reflected about the form's width, keeping its width and
            // Top. For example, the label at Left 20 with width Width - 40 lands at Width - (Width
            // - 40) - 20 = 20, so symmetric controls stay put while the button moves from the
            // right edge to the left.
            foreach (Control c in Controls)
                c.Location = new Point(Width - c.Width - c.Left, c.Top);
        }

        #endregion

        #region Grid

        private void InitGrid()
        {
            _grdOrder.RowHeader.Visible = false;
            _grdOrder.SelectionMode = iGSelectionMode.None;
            _grdOrder.FocusRect = false;

            _grdOrder.ShowVerticalGridlines = true;
            _grdOrder.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            _grdOrder.ShowHorizontalGridlines = true;
            _grdOrder.ShowVLastColLine = false;
            _grdOrder.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            _grdOrder.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            _grdOrder.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            _grdOrder.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            _grdOrder.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;


            // Both columns start at half the grid width; UpdateColumnsWidth later corrects this
            // for the border and the scroll bar.
            iGCol col = _grdOrder.AddDefaultColumn(_GridOrderCol_ClOrdId, "رقم 'محلي'".ArabizingFormText(3), (_grdOrder.Width)/2, false, false, false);
            col.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            col.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;

            col = _grdOrder.AddDefaultColumn(_GridOrderCol_OrderStatus, "حالة الطلب".ArabizingFormText(4), _grdOrder.Width / 2, false, false, false);
            // Only the status column asks for custom foreground drawing, so
            // GridOrders_CustomDrawCellForeground paints just that column's text.
            col.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            col.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            col.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
        }


        #endregion

        #region Grid

        private void FillData()
        {
            try
            {
                _grdOrder.Rows.Clear();

                // Result is enumerated as a plain IEnumerable, and the foreach casts each element
                // to LorriLixCancelOrderResultData. An element of another type throws an
                // InvalidCastException, which leaves this method after the finally block has run.
                foreach (LorriLixCancelOrderResultData message in (System.Collections.IEnumerable)_response.Result)
                {

                    iGRow row = _grdOrder.Rows.Add();

                    row.Cells[_GridOrderCol_ClOrdId].Value = message.ClordId;


                    // A failed result shows the message from its ErrorInfo, so failures need
                    // ErrorInfo set; successful results show a fixed text.
                    row.Cells[_GridOrderCol_OrderStatus].Value = message.IsSuccess ? "تم سحب الطلب".ArabizingFormText(5) : message.ErrorInfo.ErrorMessage;

                    // The result object is stored as AuxValue on the status cell. The painter
                    // reads IsSuccess from it to choose the colour, and skips cells without it.
                    row.Cells[_GridOrderCol_OrderDetails].AuxValue = message;

                }
            }
            finally
            {
                // Column widths are recalculated in a finally block, so they are corrected even
                // when filling stops partway through.
                UpdateColumnsWidth();
            }
        }

        private void UpdateColumnsWidth()
        {
            // The two pixels are taken off for the grid border, and a visible vertical scroll bar
            // reduces the width further. For example, a 410-pixel grid with a 17-pixel scroll bar
            // gives 391, and each column gets 195 after integer division.
            var width = _grdOrder.Width - 2;
            if (_grdOrder.VScrollBar.Visible)
                width-= _grdOrder.VScrollBar.Width;

            foreach (iGCol col in _grdOrder.Cols)
                col.Width = width/2;
        }

        #endregion

        #region Grid Events

        
        #region GridOrders_CustomDrawCellForeground

     
        
        /// <summary>
        /// Handles the CustomDrawCellForeground event of the GridOrders control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EvteRio.Windows.iGridLib.iGCustomDrawCellEventArgs"/> instance containing the event data.</param>
        private void GridOrders_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            try
            {
                iGCell cell = _grdOrder.Cells[e.RowIndex, e.ColIndex];
                // Cells without a stored result are left to the grid's default drawing, which here
                // means an empty foreground.
                if (cell == null || cell.AuxValue == null) return;

                var orderDetailsForm = (LorriLixCancelOrderResultData) cell.AuxValue;
                if (orderDetailsForm == null) return;

                // The text is drawn left-aligned (near), vertically centred and without wrapping.
                // In Arabic the right-to-left flag is added, which makes the near edge the right
                // side.
                StringFormat format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoWrap,
                                                                       StringAlignment.Near, StringAlignment.Center,
                                                                       !GlobalFlags.IsArabic
                                                                           ? StringFormatFlags.NoWrap
                                                                           : StringFormatFlags.DirectionRightToLeft |
                                                                             StringFormatFlags.NoWrap);
                
                Color c = orderDetailsForm.IsSuccess ? _succeessOrderColor : _failedOrderColor;
                // A new brush is created for every painted cell and disposed in the finally block,
                // so no GDI brush is leaked even when drawing throws.
                var brush = new SolidBrush(c);
                try
                {
                   

                    // The cell's value is converted to text and drawn in the theme's normal,
                    // non-resizable font within the cell bounds.
                    TextUtils.DrawString(e.Graphics, ConversionUtils.ToString(cell.Value),
                                         ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont,
                                         brush, e.Bounds, format, false);
                }
                finally
                {
                    if (brush != null) brush.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failure while painting one cell does not
                // break the grid's paint cycle.
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region CellDynamicFormatting

        /// <summary>
        /// Handles the CellDynamicFormatting event of the GridOrders control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="iGCellDynamicFormattingEventArgs"/> instance containing the event data.</param>
        private void GridOrders_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                // Rows alternate between two theme background colours: even rows such as row 0 get
                // colour 1, and odd rows get colour 2.
                e.BackColor =
                    e.RowIndex % 2 != 0 ? ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor2 : ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        
        #region BtnClose_Click

        
        /// <summary>
        /// Handles the Click event of the btnClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            // Closing only dismisses the dialog; it changes nothing about the orders it lists.
            Close();
        }

        #endregion


        #endregion



        #endregion

        /// <summary>
        /// Releases the unmanaged resources used by the dialog and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, and only when it
            // has been created; base.Dispose then runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScaleMode is None, so the pixel sizes used here and in InitDesinger are not scaled
        /// to the system font or DPI.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(450, 320);
            ResumeLayout(false);
        }

    }
}
