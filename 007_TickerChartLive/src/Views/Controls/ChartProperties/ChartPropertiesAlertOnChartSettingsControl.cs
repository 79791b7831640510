/*
 * Provides a settings page for alert lines drawn on the chart. A master checkbox turns alerts on
 * or off and enables or disables the color, width, dash-style and extend-line editors below it.
 * The constructor builds the controls in code, fills the style combo, and then copies the current
 * values from the owner dialog's AlertsOnChartInfo into the editors through SetProperties. Each
 * editor's change handler writes its value straight back into that same AlertsOnChartInfo and
 * raises ApplyChartPropertiesRequested with false. The item order of the style combo is shared by
 * FillCmboStyle, SetProperties and cmboLineStyle_ItemSelected, so those three must change
 * together.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ChartControl4;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomImagesCombo;
using FenvoVo.Menu.Controls.ImageCombo;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.ChartProperties;
using TickerChartLive_Properties;
using ObtaRia;
namespace TickerChartLive.Views.Controls.ChartProperties
{
    public class ChartPropertiesAlertOnChartSettingsControl : UserControl
    {
        #region Events
        /// <summary>
        /// Raised after a user edit, always with false in this control, once the new value is
        /// already stored in AlertsOnChartInfo. Handlers test it for null because invoking an event
        /// with no subscribers would throw.
        /// </summary>
        public event ApplyChartPropertiesRequestedParameters ApplyChartPropertiesRequested;
        #endregion

        #region Properties
        /// <summary>
        /// Resolved through the owner dialog on every access, so handlers modify whatever object
        /// the dialog currently exposes as ChartControlProperties. It needs _ChartPropertiesDialog
        /// to be set, which is why the constructor assigns the owner first.
        /// </summary>
        private clsChartControlProperties ChartPropertiesProperties { get { return _ChartPropertiesDialog.ChartControlProperties; } }
        #endregion
        public ChartPropertiesAlertOnChartSettingsControl(ChartPropertiesDialog owner, Size size)
        {
            // Must come first, because SetProperties and every handler reach the settings through
            // this owner.
            _ChartPropertiesDialog = owner;
            InitializeComponent();
            Size = size;
            BackColor = Color.Transparent;
            // Order matters here. InitDesigner creates the child controls that the next three
            // calls touch, and FillCmboStyle must add the five style items before SetProperties
            // selects one by index.
            InitDesigner();
            SetControlsText();
            FillCmboStyle();
            SetProperties();
            // Assigned last so that OnRightToLeftChanged finds _cntrl_PanleEx already built.
            RightToLeft = _ChartPropertiesDialog.RightToLeft;
        }
        private void InitDesigner()
        {
            _cntrl_PanleEx = new cntrl_PanleEx();
            _chkAlertOnChart = new CustomCheckBox();
            _lblColor = new CustomLabel();
            _clrLine = new CustomColorPicker();
            _lblLine = new CustomLabel();
            _barLineWidth = new LineWidthBar();
            _lblLineStyle = new CustomLabel();
            _cmboStyle = new CustomImagesComboBox();
            _chkExtendsLine = new CustomCheckBox();

            // Layout is suspended while the children are positioned and added, then resumed with a
            // layout pass at the end.
            _cntrl_PanleEx.SuspendLayout();
            SuspendLayout();

            _chkAlertOnChart.BackColor = Color.Transparent;
            // Each later control is placed relative to the one above or beside it, so moving or
            // resizing one shifts those that follow. Example: this box ends at y 32, so _lblColor
            // goes to (30, 42) and _clrLine to (140, 39), 3 pixels above the label's top.
            _chkAlertOnChart.Location = new Point(10, 10);
            _chkAlertOnChart.Size = new Size(200, 22);
            _chkAlertOnChart.TabIndex = 0;
            _chkAlertOnChart.UseVisualStyleBackColor = false;
            _chkAlertOnChart.NonResizableFont = true;
            _chkAlertOnChart.CheckedChanged += chkAlertOnChart_CheckedChanged;

            _lblColor.AutoSize = false;
            _lblColor.BackColor = Color.Transparent;
            _lblColor.Location = new Point(_chkAlertOnChart.Left + 20, _chkAlertOnChart.Bottom + 10);
            _lblColor.Size = new Size(100, 18);
            _lblColor.NonResizableFont = true;
            _lblColor.TabStop = false;

            _clrLine.Image = null;
            _clrLine.Location = new Point(_lblColor.Right + 10, _lblColor.Top - 3);
            _clrLine.MouseOverImage = null;
            _clrLine.Size = new Size(105, 23);
            _clrLine.TabIndex = 1;
            _clrLine.ColorChanged += clrLineColor_ColorChanged;

            _lblLine.BackColor = Color.Transparent;
            _lblLine.Location = new Point(_lblColor.Left, _lblColor.Bottom + 10);
            _lblLine.Size = new Size(100, 18);
            _lblLine.NonResizableFont = true;
            _lblLine.TabStop = false;

            // Starting width only; SetProperties replaces it with the stored LinesWidth.
            _barLineWidth.LineSize = 1;
            _barLineWidth.Location = new Point(_lblLine.Right + 2, _lblLine.Top - 3);
            _barLineWidth.Size = new Size(105, 18);
            _barLineWidth.TabIndex = 2;
            _barLineWidth.LineSizeChanged += barLineWidth_LineSizeChanged;

            _lblLineStyle.BackColor = Color.Transparent;
            _lblLineStyle.Location = new Point(_lblLine.Left, _lblLine.Bottom + 10);
            _lblLineStyle.Size = new Size(100, 18);
            _lblLineStyle.NonResizableFont = true;
            _lblLineStyle.TabStop = false;

            _cmboStyle.Location = new Point(_lblLineStyle.Right + 10, _lblLineStyle.Top - 3);
            // Nothing is selected until SetProperties maps the stored dash style to an index.
            _cmboStyle.SelectedIndex = -1;
            _cmboStyle.SelectedItem = null;
            _cmboStyle.Size = new Size(105, 23);
            _cmboStyle.TabIndex = 3;
            _cmboStyle.ItemSelected += cmboLineStyle_ItemSelected;

            _chkExtendsLine.BackColor = Color.Transparent;
            _chkExtendsLine.Location = new Point(_lblLineStyle.Left, _lblLineStyle.Bottom + 20);
            _chkExtendsLine.Size = new Size(200, 22);
            _chkExtendsLine.TabIndex = 4;
            _chkExtendsLine.UseVisualStyleBackColor = false;
            _chkExtendsLine.NonResizableFont = true;
            _chkExtendsLine.CheckedChanged += chkExtendsLine_CheckedChanged;

            _cntrl_PanleEx.Controls.Add(_chkAlertOnChart);
            _cntrl_PanleEx.Controls.Add(_clrLine);
            _cntrl_PanleEx.Controls.Add(_lblColor);
            _cntrl_PanleEx.Controls.Add(_lblLine);
            _cntrl_PanleEx.Controls.Add(_barLineWidth);
            _cntrl_PanleEx.Controls.Add(_lblLineStyle);
            _cntrl_PanleEx.Controls.Add(_cmboStyle);
            _cntrl_PanleEx.Controls.Add(_chkExtendsLine);
            _cntrl_PanleEx.Dock = DockStyle.Fill;
            _cntrl_PanleEx.Location = new Point(0, 0);
            _cntrl_PanleEx.Mirrored = false;
            _cntrl_PanleEx.TabIndex = 0;
            Controls.Add(_cntrl_PanleEx);
            // Passing true performs the pending layout of the docked panel and its children
            // immediately.
            _cntrl_PanleEx.ResumeLayout(true);
            _cntrl_PanleEx.PerformLayout();
            ResumeLayout(true);
        }

        private void SetControlsText()
        {
            // Each caption is a LanguageManager string passed to
            // TcTextTranslation.ArabizingFormText together with a per-control number. The three
            // labels get a colon appended before that call.
            _chkAlertOnChart.Text = TcTextTranslation.ArabizingFormText(LanguageManager.Instance.ToStr(976, 8), 119);
            _lblColor.Text = TcTextTranslation.ArabizingFormText(LanguageManager.Instance.ToStr(976, 8) + ":", 27);
            _lblLine.Text = TcTextTranslation.ArabizingFormText(LanguageManager.Instance.ToStr(976, 8) + ":", 117);
            _lblLineStyle.Text = TcTextTranslation.ArabizingFormText(LanguageManager.Instance.ToStr(976, 8) + ":", 118);
            _chkExtendsLine.Text = TcTextTranslation.ArabizingFormText(LanguageManager.Instance.ToStr(976, 8), 121);
        }
        private void FillCmboStyle()
        {
            // Each image comes from the current theme. They are added in the order solid, dash,
            // dot, dash-dot, dash-dot-dot, which gives indices 0 to 4.
            var solid = new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleSolid);
            var dash = new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashed);
            var dot = new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDoted);
            var dashedDot = new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDot);
            var dashedDotDot = new ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDotDot);
            _cmboStyle.AddItems(new[] { solid, dash, dot, dashedDot, dashedDotDot });
        }
        /// <summary>
        /// Public, so it can be called again after construction to reload the editors from the
        /// stored settings.
        /// </summary>
        public void SetProperties()
        {
            // Assigning editor values can fire their change handlers, which write the same values
            // back. During construction no outside code can have subscribed to
            // ApplyChartPropertiesRequested yet, so no apply request is raised then.
            _chkAlertOnChart.Checked = ChartPropertiesProperties.AlertsOnChartInfo.ShowAlertsOnChart;
            _clrLine.Color = ChartPropertiesProperties.AlertsOnChartInfo.LinesColor;
            _barLineWidth.LineSize = ChartPropertiesProperties.AlertsOnChartInfo.LinesWidth;
            _chkExtendsLine.Checked = ChartPropertiesProperties.AlertsOnChartInfo.ExtendLine;
            var c = ChartPropertiesProperties.AlertsOnChartInfo.LinesDashStyle;
            // A DashStyle outside these five, such as Custom, leaves the combo selection
            // unchanged, which means no selection on first load.
            switch (c)
            {
                case DashStyle.Solid:
                    _cmboStyle.SelectedIndex = 0;
                    break;
                case DashStyle.Dash:
                    _cmboStyle.SelectedIndex = 1;
                    break;
                case DashStyle.Dot:
                    _cmboStyle.SelectedIndex = 2;
                    break;
                case DashStyle.DashDot:
                    _cmboStyle.SelectedIndex = 3;
                    break;
                case DashStyle.DashDotDot:
                    _cmboStyle.SelectedIndex = 4;
                    break;
            }
            // Runs after the checkbox is set, so the dependent editors' enabled state matches the
            // stored flag even when no CheckedChanged fired.
            CheckShowChanged();
        }

        //Change RightToLeft ControlCollection
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            // Reached after the constructor's final RightToLeft assignment when that changes the
            // value, by which point _cntrl_PanleEx exists.
            _cntrl_PanleEx.Mirrored = true;
        }

        private void chkAlertOnChart_CheckedChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                // Stores the flag before CheckShowChanged so that the saved setting and the
                // editors' state agree before listeners are notified.
                ChartPropertiesProperties.AlertsOnChartInfo.ShowAlertsOnChart = _chkAlertOnChart.Checked;
                CheckShowChanged();
                if (ApplyChartPropertiesRequested != null) ApplyChartPropertiesRequested(false);
            }
            catch (Exception exp)
            {
                // Failures are logged rather than rethrown, so an exception from the settings
                // update does not leave the UI event handler.
                ServerLogger.Instance.LogError(exp);
            }
        }
        /// <summary>
        /// Derives every dependent editor's state from the checkbox alone. Labels are only greyed
        /// through MarkAsDisabled, while the inputs are truly disabled. Turning alerts off blocks
        /// edits without clearing the stored color, width, style or extend flag.
        /// </summary>
        private void CheckShowChanged()
        {
            _lblColor.MarkAsDisabled = !_chkAlertOnChart.Checked;
            _clrLine.Enabled = _chkAlertOnChart.Checked;
            _lblLine.MarkAsDisabled = !_chkAlertOnChart.Checked;
            _barLineWidth.Enabled = _chkAlertOnChart.Checked;
            _lblLineStyle.MarkAsDisabled = !_chkAlertOnChart.Checked;
            _cmboStyle.Enabled = _chkAlertOnChart.Checked;
            _chkExtendsLine.Enabled = _chkAlertOnChart.Checked;
        }
        private void clrLineColor_ColorChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                ChartPropertiesProperties.AlertsOnChartInfo.LinesColor = _clrLine.Color;
                if (ApplyChartPropertiesRequested != null) ApplyChartPropertiesRequested(false);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }
        private void barLineWidth_LineSizeChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                ChartPropertiesProperties.AlertsOnChartInfo.LinesWidth = _barLineWidth.LineSize;
                if (ApplyChartPropertiesRequested != null) ApplyChartPropertiesRequested(false);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }
        private void cmboLineStyle_ItemSelected(object sender, CustomImageComboItemBase selectedItem)
        {
            // Solid is the fallback, so any index outside 0 to 4, such as -1 with no selection,
            // stores Solid. Example: choosing the fourth image gives index 3 and stores
            // DashStyle.DashDot.
            var newdashStyle = DashStyle.Solid;
            switch (_cmboStyle.SelectedIndex)
            {
                case 0:
                    newdashStyle = DashStyle.Solid;
                    break;
                case 1:
                    newdashStyle = DashStyle.Dash;
                    break;
                case 2:
                    newdashStyle = DashStyle.Dot;
                    break;
                case 3:
                    newdashStyle = DashStyle.DashDot;
                    break;
                case 4:
                    newdashStyle = DashStyle.DashDotDot;
                    break;
            }
            ChartPropertiesProperties.AlertsOnChartInfo.LinesDashStyle = newdashStyle;
            if (ApplyChartPropertiesRequested != null) ApplyChartPropertiesRequested(false);
        }
        private void chkExtendsLine_CheckedChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                ChartPropertiesProperties.AlertsOnChartInfo.ExtendLine = _chkExtendsLine.Checked;
                if (ApplyChartPropertiesRequested != null) ApplyChartPropertiesRequested(false);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }

        /// <summary>
        /// _components is the container created in InitializeComponent. The child controls held in
        /// Controls are disposed by the base UserControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets a default 400 by 400 size, which the constructor replaces right away with the size
        /// passed by the owner.
        /// </summary>
        private void InitializeComponent()
        {
            _components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Size = new System.Drawing.Size(400, 400);
        }
        #region Members
        private System.ComponentModel.IContainer _components;
        /// <summary>
        /// Signature of ApplyChartPropertiesRequested; this control always passes false.
        /// </summary>
        public delegate void ApplyChartPropertiesRequestedParameters(bool needToUpdateChartData);

        /// <summary>
        /// Owner dialog, which supplies both the properties object edited here and the RightToLeft
        /// value copied at construction.
        /// </summary>
        private ChartPropertiesDialog _ChartPropertiesDialog;
        private cntrl_PanleEx _cntrl_PanleEx;
        private CustomCheckBox _chkAlertOnChart;
        private CustomLabel _lblColor;
        private CustomColorPicker _clrLine;
        private CustomLabel _lblLine;
        private LineWidthBar _barLineWidth;
        private CustomLabel _lblLineStyle;
        /// <summary>
        /// Holds the five dash-style images; its SelectedIndex is the only link between the chosen
        /// picture and a DashStyle value.
        /// </summary>
        private CustomImagesComboBox _cmboStyle;
        private CustomCheckBox _chkExtendsLine;
        #endregion
    }
}
