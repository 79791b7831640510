/*
 * Shows a modal properties dialog for one chart drawing object, which the tab pages edit in place.
 * The constructor builds the footer controls and keeps a memory clone of the object in _temp. The
 * Load handler then adds only the tab pages the object supports and sizes the form around the
 * active page. Every page change goes through HandleUpdatingTechnicalDrawingProperties, which
 * redraws the chart and raises TechnicalDrawingPropertiesUpdated. When the dialog closes with any
 * result other than OK, the snapshot is copied back so the edits are undone; the apply combo
 * decides whether OK also saves defaults or whether defaults are restored at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ChartControl4.TechnicalDrawings;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls.CustomTabControl;
using FenvoVo.CustomControls.Forms;
using FenvoVo.ToolTips;
using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.VolumeProfile;
using TickerChartLib.TickerForm;
using TickerChartLive_Properties;
using static ChartControl4.TechnicalDrawings.DrawingConfigurations;
using static FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton;
using static FenvoVo.CustomControls.CustomTabControl.CustomTabControl;
using static ChartControl4.Views.Controls.TechnicalDrawings.ColorStyleTabPage;
using static ChartControl4.Views.Controls.TechnicalDrawings.ControlPointsTabPage;
using static ChartControl4.Views.Controls.TechnicalDrawings.IntervalsTabPage;
using static ChartControl4.Views.Controls.TechnicalDrawings.SplitsSettingsTabPage;
using static ChartControl4.Views.Controls.TechnicalDrawings.TextTabPage;
using ChartControl4.Views.Controls.TechnicalDrawings;
using r = ConvUtils.SpiderMonkey;

namespace ChartControl4.Views.Dialogs.TechnicalDrawings
{
    using q = ConvUtils.EJohnR0d3;
    /// <summary>
    /// The caller must attach its handlers before the form loads, because the tab pages are chosen
    /// in the Load handler.
    /// </summary>
    public class TechnicalDrawingPropertiesDialog : FlatDialog
    {

        #region "─RegionName"

        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #region "Dispose Method"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        /// <remarks></remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose, not from the finalizer path,
            // and only if InitializeComponent created it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region "Public Variables"

        /// <summary>
        /// These are public delegate fields rather than events. Each one is invoked only when it is
        /// non-null, so leaving one unassigned silently disables that feature.
        /// </summary>
        public TechnicalDrawingPropertiesUpdatedEventHandler TechnicalDrawingPropertiesUpdated;
        /// <summary>
        /// The handler is given the alert info and an args object, and must set
        /// args.IsAllowedToHaveSmartOrder. With no handler, the smart order tab is never added.
        /// </summary>
        public TechnicalDrawingSmartOrderEventHandler TechnicalDrawingSmartOrderRequested;
        public ShowAddEditTrendAlertEventHandler ShowAddEditTrendAlertRequested;
        public ShowAddEditSmartOrderEventHandler ShowAddEditSmartOrderRequested;

        public delegate void TechnicalDrawingPropertiesUpdatedEventHandler(BaseObject updatedObject);

        public delegate void ShowAddEditTrendAlertEventHandler(BaseObject baseObject);
        public delegate void ShowAddEditSmartOrderEventHandler(clsAlertInfo alertInfo);

        #endregion

        #region "Private Variables"

        /// <summary>
        /// The object being edited directly by the tab pages. _temp holds its state from
        /// construction time so that OnClosed can revert it.
        /// </summary>
        private BaseObject _curObject;
        private BaseObject _temp;
        private ChartWinControl _chart;

        private CustomTabControl _tabControl;
        private CustomHorizentalSeparator _seperator;
        private CustomComboBox _comboApplyProp;
        private CustomFlatButton _btnOk;
        private CustomFlatButton _btnCancel;

        #endregion

        #region "Public Properties"

        /// <summary>
        /// Parses the selected item's ItemValue back into the enum. This works because every item's
        /// value is the enum member converted to a string, and there is always a selection because
        /// SelectedIndex is set to 0 during construction.
        /// </summary>
        public ApplyPropertiesTo ApplyProperties
        {
            get {
                return (ApplyPropertiesTo)Enum.Parse(typeof(ApplyPropertiesTo), ((ExtendedComboBoxItem)_comboApplyProp.SelectedItem).ItemValue);
            }
        }

        #endregion

        #region "Constructors"

        /// <summary>
        /// The order matters: InitDesigner creates the controls that SetControlsDirection,
        /// SetControlsText and FillAvailableApplySettingsOptions then use.
        /// </summary>
        public TechnicalDrawingPropertiesDialog(ref BaseObject curObject, ChartWinControl chart) : base()
        {
            r.bp.bca();
            TitleBorderColor = Color.Transparent;
            _curObject = curObject;
            _chart = chart;

            // Fixes the form at 440 by 600. UpdateWidthIfNeeded and UpdateHeight resize it later,
            // once the tab pages are known.
            InitializeComponent();

            InitDesigner();
            SetControlsDirection();
            SetControlsText();

            FillAvailableApplySettingsOptions();

            // Snapshot used for undo. The ID is set to match the original so the copy carries the
            // same identity.
            _temp = RalreVel.TickerDrawing.ObjectManager.MemoryCloneObject(curObject);
            _temp.ID = curObject.ID;
            // Tab pages are built on Load rather than here, so delegates assigned after
            // construction (such as the smart order check) are already in place when the pages are
            // chosen.
            Load += TechnicalDrawingPropertiesDialog_Load;
        }

        #endregion

        #region "Methods"

        #region "Form Component Methods"

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CancelButton = _btnCancel;
            this.ClientSize = new System.Drawing.Size(440, 600);
            this.MaximumSize = new System.Drawing.Size(440, 600);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        }

        private void InitDesigner()
        {
            this.BackColor = ObtaRia.Main.CurrentTheme.Chart_Properties_Window_Footer_BackColor;
            this.ForeColor = ObtaRia.Main.CurrentTheme.Chart_Properties_Window_ForeColor;

            _tabControl = new CustomTabControl();
            _tabControl.MoveForm = null;


            _tabControl.ShowBorder = false;
            _tabControl.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            _tabControl.Location = new Point(2, TitleHeight);
            // The tab control fills the area below the title bar, leaving 2 px at each side and
            // bottom plus 40 px for the footer row.
            _tabControl.Size = new Size(Width - 4, Height - _tabControl.Top - 2 - 40);

            _tabControl.TabIndex = 0;
            _tabControl.ShowTitleBorder = true;
            _tabControl.Font = ObtaRia.Main.CurrentTheme.NormalFont.Font;
            _tabControl.TitleBackColor = System.Drawing.Color.Transparent;
            _tabControl.BackColor = ObtaRia.Main.CurrentTheme.Chart_Properties_Window_BackColor;
            _tabControl.SpacingBetweenTabs = 18;
            // Tab changes drive both the form height and the alert and smart order hand-off.
            _tabControl.ActiveTapChanged += TabControl_ActiveTabChanged;
            // Layout stays suspended while the controls are added and is resumed at the end of
            // this method.
            _tabControl.SuspendLayout();
            this.SuspendLayout();

            _seperator = new CustomHorizentalSeparator();
            // Only sizes are set here; UpdateLayout places the footer controls after the form
            // width is final.
            _seperator.Anchor = AnchorStyles.Bottom;
            _seperator.Location = new Point(0, _tabControl.Bottom);
            _seperator.Size = new Size(Width, 1);
            _seperator.BackColor = BorderBackColor;

            _btnCancel = new CustomFlatButton();
            _btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            _btnCancel.Anchor = AnchorStyles.Bottom;
            _btnCancel.Size = new Size(75, 23);
            _btnCancel.NonResizableFont = true;
            _btnCancel.Click += new EventHandler(BtnCancel_Click);


            _btnOk = new CustomFlatButton();
            _btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            _btnOk.Anchor = AnchorStyles.Bottom;
            _btnOk.Size = new Size(75, 23);
            _btnOk.NonResizableFont = true;
            _btnOk.Click += new EventHandler(BtnOk_Click);

            _comboApplyProp = new CustomComboBox();
            _comboApplyProp.Anchor = AnchorStyles.Bottom;
            _comboApplyProp.BackColor = System.Drawing.Color.Transparent;
            _comboApplyProp.Size = new Size(205, 25);
            _comboApplyProp.NonResizableFont = true;
            // Choosing the restore option acts immediately from this handler rather than waiting
            // for OK.
            _comboApplyProp.ComboBox_SelectedIndexChanged += CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;


            this.Controls.Add(_tabControl);
            this.Controls.Add(_seperator);
            this.Controls.Add(_btnCancel);
            this.Controls.Add(_btnOk);
            this.Controls.Add(_comboApplyProp);


            _tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void SetControlsText()
        {
            string drawingName = GetDrawingName();

            // Uses a localized fallback title when the drawing info has no text.
            if (string.IsNullOrEmpty(drawingName))
            {
                drawingName = FormTextLocalizer.ArabizingFormText(q.ay.tE1kD1vbB(112865589 << 1 ^ 225832050), 149);
            }

            Text = drawingName;
            _btnOk.Text = FormTextLocalizer.ArabizingFormText(q.ay.tE1kD1vbB(-1253007126 ^ -1252970766), 18);
            _btnCancel.Text = FormTextLocalizer.ArabizingFormText(q.ay.tE1kD1vbB(unchecked(-(473256990)) ^ -473225734), 19);
        }

        private string GetDrawingName()
        {
            return DrawingsInfoProvider.GetDrawingInfo(_curObject).Text;
        }

        private void SetControlsDirection()
        {
            // Mirroring applies only when the Arabic flag is set; otherwise the default
            // left-to-right layout stays.
            if (GlobalFlags.IsArabic == false)
            {
                return;
            }

            RightToLeft = RightToLeft.Yes;
            _tabControl.Mirrored = true;
        }

        /// <summary>
        /// Cancel sits 5 px from the right edge and 10 px below the tab control, OK sits 5 px to
        /// its left, and the combo sits at x = 5, 1 px higher. For Arabic, each x is mirrored as
        /// Width - width - x. With Width 390 and 75 px buttons, Cancel goes from 310 to 5 and OK
        /// from 230 to 85.
        /// </summary>
        private void UpdateLayout()
        {
            _btnCancel.Location = new Point((Width - _btnCancel.Width - 5), _tabControl.Location.Y + _tabControl.Size.Height + 10);
            _btnOk.Location = new Point(_btnCancel.Left - _btnOk.Width - 5, _btnCancel.Top);
            _comboApplyProp.Location = new Point(5, _btnCancel.Location.Y - 1);

            if (GlobalFlags.IsArabic == false)
            {
                return;
            }

            _btnOk.Left = Width - _btnOk.Width - _btnOk.Left;
            _btnCancel.Left = Width - _btnCancel.Width - _btnCancel.Left;
            _comboApplyProp.Left = Width - _comboApplyProp.Width - _comboApplyProp.Left;
        }

        /// <summary>
        /// Index 0 (the current drawing only) is the default selection. HandleResetToDefault also
        /// returns to index 0 when the restore prompt is declined.
        /// </summary>
        private void FillAvailableApplySettingsOptions()
        {
            _comboApplyProp.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.CurrentDrawing), FormTextLocalizer.ArabizingFormText(q.ay.tE1kD1vbB(-655458288 ^ -655421944), 81)));
            _comboApplyProp.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.CurrentAndAllNext), FormTextLocalizer.ArabizingFormText(q.ay.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484780360), 82)));
            _comboApplyProp.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.RestoreToDefault), FormTextLocalizer.ArabizingFormText(q.ay.tE1kD1vbB(1334791235 ^ 1334755931), 46)));
            _comboApplyProp.SelectedIndex = 0;
        }

        #endregion

        #region "Tabs Method"

        /// <summary>
        /// The steps must run in this order: add the pages, choose the form width from the page
        /// count, size the pages to the tab control, then place the footer.
        /// </summary>
        private void LoadObjectProperties()
        {
            FillTechnicalDrawingDescription();
            UpdateWidthIfNeeded();
            UpdateTabPagesWidth();
            UpdateLayout();
        }

        /// <summary>
        /// Each factory returns null when its page does not apply to the object. Pages are added in
        /// a fixed order: color style, any number of split pages, text, control points, intervals,
        /// alert and smart order. Each page's update event is routed to the common
        /// redraw-and-notify handler.
        /// </summary>
        private void FillTechnicalDrawingDescription()
        {
            ColorStyleTabPage colorStyleTabPage = ColorStyleTabPage.CreateColorStyleTabPageIfNeeded(_curObject);
            if (colorStyleTabPage != null)
            {
                _tabControl.AddTabPage(colorStyleTabPage);
                colorStyleTabPage.ColorStyleObjectPropertiesUpdated += HandleUpdatingTechnicalDrawingProperties;
            }

            List<SplitsSettingsTabPage> splitsSettingsTabPages = SplitsSettingsTabPage.CreateSplitsSettingsTabPageIfNeeded(_curObject, _chart);
            if (splitsSettingsTabPages != null)
            {
                foreach (var splitsSettingsTabPage in splitsSettingsTabPages)
                {
                    _tabControl.AddTabPage(splitsSettingsTabPage);
                    // Removing splits changes the page content, so the handler also recomputes the
                    // form height.
                    splitsSettingsTabPage.SplitsRemoved += TabSplitsSettings_SplitsRemoved;
                    splitsSettingsTabPage.SplitsSettingsTechnicalDrawingPropertiesUpdated += HandleUpdatingTechnicalDrawingProperties;
                }
            }

            TextTabPage textTabPage = TextTabPage.CreateTextTabPageIfNeeded(_curObject, _chart);
            if (textTabPage != null)
            {
                _tabControl.AddTabPage(textTabPage);
                textTabPage.TextPropertiesUpdatedFired += HandleUpdatingTechnicalDrawingProperties;
            }

            // The control points page is never offered for a VolumeProfileObject. The check uses
            // the exact type, so subclasses still get the page.
            if (_curObject.GetType() != typeof(VolumeProfileObject))
            {
                ControlPointsTabPage controlPointsTabPage = ControlPointsTabPage.CreateControlPointsTabPageIfNeeded(_curObject, _chart);
                if (controlPointsTabPage != null)
                {
                    _tabControl.AddTabPage(controlPointsTabPage);
                    controlPointsTabPage.ControlPointsTechnicalDrawingPropertiesUpdated += HandleUpdatingTechnicalDrawingProperties;
                }
            }


            IntervalsTabPage intervalsTabPage = IntervalsTabPage.CreateIntervalsTabPageIfNeeded(_curObject);
            if (intervalsTabPage != null)
            {
                _tabControl.AddTabPage(intervalsTabPage);
                intervalsTabPage.IntervalsObjectPropertiesUpdated += HandleUpdatingTechnicalDrawingProperties;
            }

            if (IsAllowedToHaveAlert())
            {
                // The alert and smart order pages only act as triggers: selecting one closes the
                // dialog and hands over to the caller.
                _tabControl.AddTabPage(AlertTabPage.InitializeAlertTab());
            }

            if (IsAllowedToHaveSmartOrder())
            {
                _tabControl.AddTabPage(SmartOrderTabPage.InitializeSmartOrderTab());
            }
        }

        private void UpdateWidthIfNeeded()
        {
            // Five or fewer tabs fit in a 390 px form. Six or more keep the 440 px width set in
            // InitializeComponent.
            if (_tabControl.GetTabPages().Count <= 5)
            {
                Width = 390;
                _tabControl.Width = Width - 4;
                HandleUpdateWidth();
            }
        }

        private void UpdateTabPagesWidth()
        {
            foreach (CustomTabPage tabPage in _tabControl.GetTabPages())
            {
                // Each page is 1 px narrower than the tab control. Pages that implement
                // ITechnicalDrawingsTabPage are then told to lay out again for the new width.
                tabPage.Width = _tabControl.Width - 1;
                if (tabPage is ITechnicalDrawingsTabPage)
                {
                    ((ITechnicalDrawingsTabPage)tabPage).HandleWidthChanged();
                }
            }
        }

        private bool IsAllowedToHaveAlert()
        {
            return _curObject.IsAllowedToHaveAlert;
        }

        /// <summary>
        /// A smart order needs three things: alert permission, a Tag whose exact type is
        /// clsAlertInfo (subclasses fail the GetType check), and a handler that answers yes.
        /// </summary>
        private bool IsAllowedToHaveSmartOrder()
        {
            if (IsAllowedToHaveAlert() == false)
            {
                return false;
            }

            if (_curObject.Tag == null || _curObject.Tag.GetType() != typeof(clsAlertInfo))
            {
                return false;
            }

            clsAlertInfo alertInfo = (clsAlertInfo)_curObject.Tag;

            if (TechnicalDrawingSmartOrderRequested != null)
            {
                TechnicalDrawingSmartOrderEventArgs args = new TechnicalDrawingSmartOrderEventArgs();
                TechnicalDrawingSmartOrderRequested(alertInfo, args);
                return args.IsAllowedToHaveSmartOrder;
            }

            return false;
        }

        /// <summary>
        /// Asks for confirmation first. Declining sets the combo back to index 0, which fires the
        /// selection handler again but does nothing for that option. Accepting restores the
        /// defaults, notifies the object and the chart, and with the all-next choice deletes and
        /// saves the stored defaults. It then closes with OK so OnClosed keeps the restored values.
        /// </summary>
        private void HandleResetToDefault()
        {
            RestoreDefaultDialog dialog = new RestoreDefaultDialog();
            dialog.ShowDialog();

            if (dialog.DialogResult != DialogResult.OK)
            {
                _comboApplyProp.SelectedIndex = 0;
                return;
            }

            DrawingConfigurations.RestoreDefaults(_curObject);
            _curObject.OnDefaultRestored();
            HandleUpdatingTechnicalDrawingProperties();

            if (dialog.ApplyProperties == ApplyPropertiesTo.CurrentAndAllNext)
            {
                TechnicalDrawingDefaultsManager.Instance.DeleteDefaults(_curObject);
                TechnicalDrawingDefaultsManager.Instance.SaveDefaults();
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The form height is the active page height plus 80 px for the footer and 40 px of extra
        /// margin; the tab control takes what remains below its top. For example, a 300 px page
        /// gives a form height of 420, and with a top of 30 the tab control becomes 420 - 30 - 2 -
        /// 40 = 348.
        /// </summary>
        public void UpdateHeight()
        {
            int seperatorHeight = 80;
            int tabControlErrorHeight = 40;

            // Requires an active tab page, so this may only run after
            // FillTechnicalDrawingDescription has added at least one page.
            Height = _tabControl.ActiveTabPage.Height + seperatorHeight + tabControlErrorHeight;
            _tabControl.Height = Height - _tabControl.Top - 2 - tabControlErrorHeight;
        }

        #endregion

        #endregion

        #region "Events"

        private void TechnicalDrawingPropertiesDialog_Load(object sender, System.EventArgs e)
        {
            LoadObjectProperties();
            // Called by hand with null arguments to size the form for the initial active tab. If
            // that tab is the alert page, the dialog closes immediately.
            TabControl_ActiveTabChanged(null, null);
        }

        private void TabControl_ActiveTabChanged(object sender, System.EventArgs e)
        {
            UpdateHeight();

            if (_tabControl.ActiveTabPage.GetType() == typeof(AlertTabPage))
            {
                // Zero opacity hides the form at once while the caller's handler runs. Closing
                // with OK keeps any edits made before the switch.
                this.Opacity = 0;
                if (ShowAddEditTrendAlertRequested != null)
                {
                    ShowAddEditTrendAlertRequested(_curObject);
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            else if (_tabControl.ActiveTabPage.GetType() == typeof(SmartOrderTabPage))
            {
                this.Opacity = 0;
                if (ShowAddEditSmartOrderRequested != null)
                {
                    ShowAddEditSmartOrderRequested((clsAlertInfo)_curObject.Tag);
                }

                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// DialogResult is set to OK before Close so that OnClosed keeps the edits. Those edits are
        /// then stored as the defaults for later drawings.
        /// </summary>
        private void BtnSetAsDefault_Click()
        {
            DialogResult = DialogResult.OK;
            TechnicalDrawingDefaultsManager.Instance.UpdateDefaults(ref _curObject);
            TechnicalDrawingDefaultsManager.Instance.SaveDefaults();
            Close();
        }

        private void BtnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void BtnOk_Click(object sender, System.EventArgs e)
        {
            // The restore option has no case here because it is handled as soon as it is selected.
            switch (ApplyProperties)
            {
                case ApplyPropertiesTo.CurrentDrawing:
                    DialogResult = DialogResult.OK;
                    Close();
                    break;
                case ApplyPropertiesTo.CurrentAndAllNext:
                    BtnSetAsDefault_Click();
                    break;
            }
        }

        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ApplyProperties == ApplyPropertiesTo.RestoreToDefault)
            {
                HandleResetToDefault();
            }
        }

        /// <summary>
        /// Any result other than OK, such as Cancel or closing from the title bar, reverts the
        /// object. The redraw and notification run in every case, so the chart shows the final
        /// state whether it was kept or reverted.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                // The edited object and the construction-time snapshot are passed so the object
                // goes back to its state from when the dialog opened.
                DrawingOperations.CopyObject(_curObject, _temp);
            }
            HandleUpdatingTechnicalDrawingProperties();
            ToolTipService.Instance.Hide(ToolTipType.StyleSettingsToolTip);
            base.OnClosed(e);
        }

        private void TabSplitsSettings_SplitsRemoved()
        {
            HandleUpdatingTechnicalDrawingProperties();
            UpdateHeight();
        }

        private void TabSplitsSettings_SplitsAdded()
        {
            HandleUpdatingTechnicalDrawingProperties();
            UpdateHeight();
        }

        /// <summary>
        /// Does nothing when no object is set. The chart redraw and the update notification each
        /// run only if their target is present.
        /// </summary>
        private void HandleUpdatingTechnicalDrawingProperties()
        {
            if (_curObject == null)
            {
                return;
            }
            if (_chart != null)
            {
                _chart.NeedRedraw();
            }
            if (TechnicalDrawingPropertiesUpdated != null)
            {
                TechnicalDrawingPropertiesUpdated(_curObject);
            }
        }

        #endregion

    }
}
