/*
 * Shows four clickable, theme-coloured labels (Income Statement, Balance Sheet, Cash Flow,
 * Valuation) in a single row and tracks which one is selected as a FinancialStatementReportType.
 * The constructor builds the labels. The first Paint lays them out once, and later paints only
 * redraw them. Mouse handlers update hover flags, cursor and background colours, and a click
 * toggles the selection and raises FinancialStatementReportTypeChanged. SelectedReportType and the
 * labels' hover and colour state are shared by all the handlers, and ResetButtons brings the
 * colours back to idle before any new selection is drawn.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.ServerLogger;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using static ObtaRia.Main;
using FenvoVo.CustomControls.DrawnControls;

#endregion

namespace TickerChartLive.Views.Controls.ChartIndicators
{
    public class FinancialIndicatorCategoriesControl : UserControl
    {
        /// <summary>
        /// Each label is drawn onto this control's surface rather than added as a child control.
        /// Hit testing therefore uses each label's Rect. Label 1 is Income, 2 is Balance, 3 is Cash
        /// and 4 is Valuation, placed left to right in that order.
        /// </summary>
        private DrawnLabelControl _labelControl1;
        private DrawnLabelControl _labelControl2;
        private DrawnLabelControl _labelControl3;
        private DrawnLabelControl _labelControl4;
        /// <summary>
        /// Set true after the first successful layout in _Paint. Nothing shown clears it, so the
        /// positions computed on the first paint are kept when the control is later resized.
        /// </summary>
        private bool _isItemsInitialized;
        private IContainer components;

        /// <summary>
        /// Raised on every click that lands on a label, both when selecting and when deselecting.
        /// The args are empty, so handlers must read SelectedReportType.
        /// </summary>
        public event EventHandler FinancialStatementReportTypeChanged;
        /// <summary>
        /// Starts as None and changes only through a click or Reset. None means no label is
        /// selected.
        /// </summary>
        public FinancialStatementReportType SelectedReportType { get; private set; }

        public FinancialIndicatorCategoriesControl()
        {
            BackColor = Color.Transparent;
            SelectedReportType = FinancialStatementReportType.None;

            // UserPaint and AllPaintingInWmPaint make all drawing happen in the Paint handler
            // below, and OptimizedDoubleBuffer keeps the redraws triggered by hover changes from
            // flickering.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            
            InitializeComponent();

            // The labels must exist before the handlers below are attached, because every handler
            // dereferences all four of them.
            InitDesign();

            Paint += _Paint;
            MouseClick += _MouseClick;
            MouseMove += _MouseMove;
            MouseLeave += _MouseLeave;
        }

        /// <summary>
        /// Gives all four labels the same theme font, colours, rounded shape and padding. Only
        /// their text differs. Positions are not set here, because measuring needs a Graphics that
        /// is only available during painting.
        /// </summary>
        private void InitDesign()
        {
            _labelControl1 = new DrawnLabelControl();
            _labelControl1.Alignment = StringAlignment.Center;
            _labelControl1.LineAlignment = StringAlignment.Center;

            _labelControl1.Font = CurrentTheme.NormalFont.NonResizableFont;
            _labelControl1.IdleBackColor1 = CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            _labelControl1.HoverBackColor1 = CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            _labelControl1.IdleForeColor = CurrentTheme.ChartIndicators_SubCategory_ForeColor;
            _labelControl1.HoverForeColor = CurrentTheme.ChartIndicators_SubCategory_ForeColor;
            _labelControl1.RoundedRect = true;
            _labelControl1.Padding = new Padding(5, 3, 5, 3);
            _labelControl1.Text = TcTextTranslation.ArabizingFormText("Income Statement", 18);

            _labelControl2 = new DrawnLabelControl();
            _labelControl2.Alignment = StringAlignment.Center;
            _labelControl2.LineAlignment = StringAlignment.Center;

            _labelControl2.Font = CurrentTheme.NormalFont.NonResizableFont;
            _labelControl2.IdleBackColor1 = CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            _labelControl2.HoverBackColor1 = CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            _labelControl2.IdleForeColor = CurrentTheme.ChartIndicators_SubCategory_ForeColor;
            _labelControl2.HoverForeColor = CurrentTheme.ChartIndicators_SubCategory_ForeColor;
            _labelControl2.RoundedRect = true;
            _labelControl2.Padding = new Padding(5, 3, 5, 3);
            _labelControl2.Text = TcTextTranslation.ArabizingFormText("Balance Sheet", 19);

            _labelControl3 = new DrawnLabelControl();
            _labelControl3.Alignment = StringAlignment.Center;
            _labelControl3.LineAlignment = StringAlignment.Center;

            _labelControl3.Font = CurrentTheme.NormalFont.NonResizableFont;
            _labelControl3.IdleBackColor1 = CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            _labelControl3.HoverBackColor1 = CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            _labelControl3.IdleForeColor = CurrentTheme.ChartIndicators_SubCategory_ForeColor;
            _labelControl3.HoverForeColor = CurrentTheme.ChartIndicators_SubCategory_ForeColor;
            _labelControl3.RoundedRect = true;
            _labelControl3.Padding = new Padding(5, 3, 5, 3);
            _labelControl3.Text = TcTextTranslation.ArabizingFormText("Cash Flow", 20);

            _labelControl4 = new DrawnLabelControl();
            _labelControl4.Alignment = StringAlignment.Center;
            _labelControl4.LineAlignment = StringAlignment.Center;

            _labelControl4.Font = CurrentTheme.NormalFont.NonResizableFont;
            _labelControl4.IdleBackColor1 = CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            _labelControl4.HoverBackColor1 = CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            _labelControl4.IdleForeColor = CurrentTheme.ChartIndicators_SubCategory_ForeColor;
            _labelControl4.HoverForeColor = CurrentTheme.ChartIndicators_SubCategory_ForeColor;
            _labelControl4.RoundedRect = true;
            _labelControl4.Padding = new Padding(5, 3, 5, 3);
            _labelControl4.Text = TcTextTranslation.ArabizingFormText("Valuation", 21);
        }

        /// <summary>
        /// Any exception is logged rather than rethrown, so a failing paint does not take down the
        /// UI thread. If PrepareItems throws, the flag stays false and layout is tried again on the
        /// next paint.
        /// </summary>
        private void _Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (!_isItemsInitialized)
                {
                    PrepareItems(e.Graphics);
                    _isItemsInitialized = true;
                }

                _labelControl1.Draw(e.Graphics);
                _labelControl2.Draw(e.Graphics);
                _labelControl3.Draw(e.Graphics);
                _labelControl4.Draw(e.Graphics);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Each label is prepared twice. The first Prepare at the origin measures it so its Rect
        /// size is known, and the second places it at the computed point. Label 1 is centred
        /// vertically and the others share its top edge.
        /// </summary>
        private void PrepareItems(Graphics g)
        {
            var margin = 5;
            var initPoint = new Point(0, 0);

            _labelControl1.Prepare(g, ClientRectangle, initPoint, Width);

            var center = this.Height / 2;

            // Worked example: with margin 5 and a control 100 high, a 24-high label 1 is placed at
            // X = 20 and Y = 50 - 12 = 38.
            var _ControlPoint1 = new Point(
                margin * 4, center - (_labelControl1.Rect.Height / 2));

            _labelControl1.Prepare(g, ClientRectangle, _ControlPoint1, Width);

            _labelControl2.Prepare(g, ClientRectangle, initPoint, Width);
            // Each next label starts 10 pixels (margin * 2) after the right edge of the previous
            // one. If label 1 at X 20 is 110 wide, label 2 starts at X 140.
            var _ControlPoint2 = new Point(
                _ControlPoint1.X + _labelControl1.Rect.Width + margin * 2, _labelControl1.Rect.Top);

            _labelControl2.Prepare(g, ClientRectangle, _ControlPoint2, Width);

            _labelControl3.Prepare(g, ClientRectangle, initPoint, Width);
            var _ControlPoint3 = new Point(
                _ControlPoint2.X + _labelControl2.Rect.Width + margin * 2, _labelControl1.Rect.Top);

            _labelControl3.Prepare(g, ClientRectangle, _ControlPoint3, Width);

            _labelControl4.Prepare(g, ClientRectangle, initPoint, Width);
            var _ControlPoint4 = new Point(
                _ControlPoint3.X + _labelControl3.Rect.Width + margin * 2, _labelControl1.Rect.Top);

            _labelControl4.Prepare(g, ClientRectangle, _ControlPoint4, Width);
        }

        /// <summary>
        /// Clears hover on every label except the selected one and restores the default cursor. No
        /// Invalidate is issued here, so a cleared hover shows up at the next repaint.
        /// </summary>
        private void _MouseLeave(object sender, EventArgs e)
        {
            if (SelectedReportType != FinancialStatementReportType.Income)
                _labelControl1.IsMouseHover = false;

            if (SelectedReportType != FinancialStatementReportType.Cash)
                _labelControl3.IsMouseHover = false;

            if (SelectedReportType != FinancialStatementReportType.Balance)
                _labelControl2.IsMouseHover = false;

            if (SelectedReportType != FinancialStatementReportType.Valuation)
                _labelControl4.IsMouseHover = false;

            if (Cursor != Cursors.Default) Cursor = Cursors.Default;
        }

        /// <summary>
        /// The selected label is skipped, so its hover flag is left unchanged while it stays
        /// selected. For the others, the flag changes and a repaint is requested only when the
        /// pointer crosses the label's edge, which avoids a redraw on every move.
        /// </summary>
        private void _MouseMove(object sender, MouseEventArgs e)
        {
            if (SelectedReportType != FinancialStatementReportType.Income)
            {
                if (!_labelControl1.IsMouseHover && _labelControl1.Rect.Contains(e.Location))
                {
                    _labelControl1.IsMouseHover = true;
                    Invalidate();
                }
                else if (_labelControl1.IsMouseHover && !_labelControl1.Rect.Contains(e.Location))
                {
                    _labelControl1.IsMouseHover = false;
                    Invalidate();
                }
            }

            if (SelectedReportType != FinancialStatementReportType.Balance)
            {
                if (!_labelControl2.IsMouseHover && _labelControl2.Rect.Contains(e.Location))
                {
                    _labelControl2.IsMouseHover = true;
                    Invalidate();
                }
                else if (_labelControl2.IsMouseHover && !_labelControl2.Rect.Contains(e.Location))
                {
                    _labelControl2.IsMouseHover = false;
                    Invalidate();
                }
            }

            if (SelectedReportType != FinancialStatementReportType.Cash)
            {
                if (!_labelControl3.IsMouseHover && _labelControl3.Rect.Contains(e.Location))
                {
                    _labelControl3.IsMouseHover = true;
                    Invalidate();
                }
                else if (_labelControl3.IsMouseHover && !_labelControl3.Rect.Contains(e.Location))
                {
                    _labelControl3.IsMouseHover = false;
                    Invalidate();
                }
            }

            if (SelectedReportType != FinancialStatementReportType.Valuation)
            {
                if (!_labelControl4.IsMouseHover && _labelControl4.Rect.Contains(e.Location))
                {
                    _labelControl4.IsMouseHover = true;
                    Invalidate();
                }
                else if (_labelControl4.IsMouseHover && !_labelControl4.Rect.Contains(e.Location))
                {
                    _labelControl4.IsMouseHover = false;
                    Invalidate();
                }
            }

            // Shows the hand cursor whenever any label is flagged as hovered, including a selected
            // label whose flag is still set.
            if (_labelControl1.IsMouseHover || _labelControl2.IsMouseHover || _labelControl3.IsMouseHover || _labelControl4.IsMouseHover)
                Cursor = Cursors.Hand;
            else
                Cursor = Cursors.Default;
        }

        /// <summary>
        /// The branches are tested in order 1 to 4, and the layout leaves gaps between labels, so
        /// at most one branch runs per click. A click outside all labels changes nothing and raises
        /// no event.
        /// </summary>
        private void _MouseClick(object sender, MouseEventArgs e)
        {
            if (_labelControl1.Rect.Contains(e.Location))
            {
                // Resetting first leaves at most one label with the selected colour.
                ResetButtons();
                // Clicking the label that is already selected deselects it and goes back to None.
                // Otherwise this label becomes the selection.
                if (SelectedReportType == FinancialStatementReportType.Income)
                {
                    SelectedReportType = FinancialStatementReportType.None;
                }
                else
                {
                    // Marks the label as selected by using the selected colour as its idle
                    // background.
                    _labelControl1.IdleBackColor1 = CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                    _labelControl1.HoverBackColor2 = CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;

                    SelectedReportType = FinancialStatementReportType.Income;
                }
                // The event is raised before Invalidate, so listeners see the new
                // SelectedReportType before the control repaints.
                FireSelectedReportTypeChanged();
                Invalidate();
            }
            else if (_labelControl2.Rect.Contains(e.Location))
            {
                ResetButtons();
                if (SelectedReportType == FinancialStatementReportType.Balance)
                {
                    SelectedReportType = FinancialStatementReportType.None;
                }
                else
                {
                    _labelControl2.IdleBackColor1 = CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                    _labelControl2.HoverBackColor2 = CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;

                    SelectedReportType = FinancialStatementReportType.Balance;
                }
                FireSelectedReportTypeChanged();
                Invalidate();
            }
            else if (_labelControl3.Rect.Contains(e.Location))
            {
                ResetButtons();
                if (SelectedReportType == FinancialStatementReportType.Cash)
                {
                    SelectedReportType = FinancialStatementReportType.None;
                }
                else
                {
                    _labelControl3.IdleBackColor1 = CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                    _labelControl3.HoverBackColor2 = CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;

                    SelectedReportType = FinancialStatementReportType.Cash;
                }
                FireSelectedReportTypeChanged();
                Invalidate();
            }
            else if (_labelControl4.Rect.Contains(e.Location))
            {
                ResetButtons();
                if (SelectedReportType == FinancialStatementReportType.Valuation)
                {
                    SelectedReportType = FinancialStatementReportType.None;
                }
                else
                {
                    _labelControl4.IdleBackColor1 = CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                    _labelControl4.HoverBackColor2 = CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;

                    SelectedReportType = FinancialStatementReportType.Valuation;
                }
                FireSelectedReportTypeChanged();
                Invalidate();
            }
        }

        /// <summary>
        /// Clears the selection and restores idle colours without raising
        /// FinancialStatementReportTypeChanged, so callers that need to react must do so
        /// themselves.
        /// </summary>
        public void Reset()
        {
            SelectedReportType = FinancialStatementReportType.None;
            ResetButtons();
            Invalidate();
        }

        /// <summary>
        /// Puts every label back to the theme's idle and hover backgrounds and clears its hover
        /// flag. Callers must set SelectedReportType themselves, and must Invalidate for the change
        /// to show.
        /// </summary>
        private void ResetButtons()
        {
            _labelControl1.IdleBackColor1 = CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            _labelControl1.HoverBackColor1 = CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            _labelControl1.IsMouseHover = false;

            _labelControl2.IdleBackColor1 = CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            _labelControl2.HoverBackColor1 = CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            _labelControl2.IsMouseHover = false;

            _labelControl3.IdleBackColor1 = CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            _labelControl3.HoverBackColor1 = CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            _labelControl3.IsMouseHover = false;

            _labelControl4.IdleBackColor1 = CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            _labelControl4.HoverBackColor1 = CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            _labelControl4.IsMouseHover = false;
        }
        /// <summary>
        /// With no subscribers the event field is null, so the check skips the call instead of
        /// throwing.
        /// </summary>
        private void FireSelectedReportTypeChanged()
        {
            if (FinancialStatementReportTypeChanged != null)
            {
                FinancialStatementReportTypeChanged(this, EventArgs.Empty);
            }
        }

        #region Ctor

        /// <summary>
        /// The container created in InitializeComponent is disposed only on an explicit Dispose,
        /// not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}
