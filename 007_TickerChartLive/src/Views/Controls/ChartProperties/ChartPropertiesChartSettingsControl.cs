/*
 * Provides a chart settings page with a background color picker and three checkboxes for
 * adjustment marks, announcement annotations and the company summary bar, plus a help button
 * beside the last one. The constructor builds the controls, sets their translated captions, and
 * loads the owner dialog's clsChartControlProperties values. _SettingPropertyFromOut stays raised
 * during that setup so the color handler ignores the setup changes. User edits are written
 * directly to the dialog's properties object and announced through ApplyChartPropertiesRequested,
 * whose flag is true only for the adjustment-marks and announcement checkboxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ChartControl4;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomImagesCombo;
using FenvoVo.Menu;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.ChartProperties;
using TickerChartLive_Properties;
namespace TickerChartLive.Views.Controls.ChartProperties
{
    public class ChartPropertiesChartSettingsControl : UserControl
    {
        /// <summary>
        /// The finally block makes the base dispose, which also disposes child controls, run even
        /// if disposing _components throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (_components != null))
                {
                    _components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        /// <summary>
        /// Only sets scaling and the control name; all child controls are built in InitDesigner.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // cntrl_ChartProperties_ChartSettings
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "cntrl_ChartProperties_ChartSettings";
            ResumeLayout(false);
        }
        #region Events
        /// <summary>
        /// Raised after a user edit. The argument is true for the adjustment-marks and announcement
        /// checkboxes, and false for the background color and the summary bar.
        /// </summary>
        public event ApplyChartPropertiesRequestedParameters ApplyChartPropertiesRequested;
        #endregion

        #region Properties
        /// <summary>
        /// Resolved through the owner dialog on every access, so _ChartPropertiesDialog must be set
        /// before any call.
        /// </summary>
        private clsChartControlProperties ChartPropertiesProperties { get { return _ChartPropertiesDialog.ChartControlProperties; } }
        #endregion
        public ChartPropertiesChartSettingsControl(ChartPropertiesDialog owner, Size size)
        {
            _ChartPropertiesDialog = owner;
            // Raised for the whole setup so that ClrChartBackground_ColorChanged ignores the color
            // assignments made by InitDesigner and SetProperties. It is cleared once the stored
            // values are loaded.
            _SettingPropertyFromOut = true;
            InitializeComponent();
            Size = size;
            BackColor = Color.Transparent;
            InitDesigner();
            SetControlsText();
            SetProperties();
            _SettingPropertyFromOut = false;
            // Set after the panel exists so that OnRightToLeftChanged can mirror it.
            RightToLeft = _ChartPropertiesDialog.RightToLeft;
        }
        private void InitDesigner()
        {
            _cntrl_PanleEx = new cntrl_PanleEx();
            _lblChartBackground = new CustomLabel();
            _ClrChartBackground = new CustomColorPicker();
            _chkShowEditPricesMark = new CustomCheckBox();
            _chkShowAnnouncementAnnotation = new CustomCheckBox();
            _chkShowCompanySummaryBar = new CustomCheckBox();
            _ShowCompanySummaryBarHelpButton = new CustomHelpButton(Common.VideoTutorialID.PriceInfoBox) ;
            _cntrl_PanleEx.SuspendLayout();
            SuspendLayout();

            // 
            // _lblChartBackground
            // 
            _lblChartBackground.BackColor = Color.Transparent;
            // Rows stack downward 15 pixels apart, starting from this label at (10, 13). The color
            // picker sits 20 pixels to the right and 3 higher, at (110, 10). The checkboxes then
            // land at y 46, 83 and 120.
            _lblChartBackground.Location = new Point(10, 13);
            _lblChartBackground.Name = "_lblChartBackground";
            _lblChartBackground.Size = new Size(80, 18);
            _lblChartBackground.TabIndex = 0;
            _lblChartBackground.NonResizableFont = true;
            // 
            // _ClrChartBackground
            // 
            _ClrChartBackground.Color = Color.White;
            _ClrChartBackground.Image = null;
            _ClrChartBackground.Location = new Point(_lblChartBackground.Right + 20, _lblChartBackground.Top - 3);
            _ClrChartBackground.MouseOverImage = null;
            _ClrChartBackground.Name = "_ClrChartBackground";
            _ClrChartBackground.Size = new Size(86, 23);
            _ClrChartBackground.TabIndex = 10;
            // Hooked after the White default above. Later assignments reach the handler but return
            // early while _SettingPropertyFromOut is set.
            _ClrChartBackground.ColorChanged += ClrChartBackground_ColorChanged;
            // 
            // _chkShowEditPricesMark
            // 
            _chkShowEditPricesMark.AutoSize = false;
            _chkShowEditPricesMark.BackColor = Color.Transparent;
            _chkShowEditPricesMark.Location = new Point(_lblChartBackground.Left, _lblChartBackground.Bottom + 15);
            _chkShowEditPricesMark.Name = "_chkShowEditPricesMark";
            _chkShowEditPricesMark.Size = new Size(250, 22);
            _chkShowEditPricesMark.TabIndex = 11;
            _chkShowEditPricesMark.Text = "Show Edit prices mark";
            _chkShowEditPricesMark.UseVisualStyleBackColor = false;
            _chkShowEditPricesMark.NonResizableFont = true;
            _chkShowEditPricesMark.CheckedChanged += CmbShowEditPricesMark_CheckedChanged;
            // 
            // _chkShowAnnouncementAnnotation
            // 
            _chkShowAnnouncementAnnotation.AutoSize = false;
            _chkShowAnnouncementAnnotation.BackColor = Color.Transparent;
            _chkShowAnnouncementAnnotation.Location = new Point(_chkShowEditPricesMark.Left, _chkShowEditPricesMark.Bottom + 15);
            _chkShowAnnouncementAnnotation.Name = "_chkShowAnnouncementAnnotation";
            _chkShowAnnouncementAnnotation.Size = new Size(250, 22);
            _chkShowAnnouncementAnnotation.TabIndex = 11;
            _chkShowAnnouncementAnnotation.UseVisualStyleBackColor = false;
            _chkShowAnnouncementAnnotation.NonResizableFont = true;
            _chkShowAnnouncementAnnotation.CheckedChanged += ChkShowAnnouncementAnnotation_CheckedChanged;
            // 
            // _chkShowCompanySummaryBar
            // 
            _chkShowCompanySummaryBar.AutoSize = false;
            _chkShowCompanySummaryBar.BackColor = Color.Transparent;
            _chkShowCompanySummaryBar.Location = new Point(_chkShowAnnouncementAnnotation.Left, _chkShowAnnouncementAnnotation.Bottom + 15);
            _chkShowCompanySummaryBar.Name = "_chkShowCompanySummaryBar";
            _chkShowCompanySummaryBar.TabIndex = 11;
            // AutoSize lets the box grow with its caption, so its right edge is not known until
            // the text is set.
            _chkShowCompanySummaryBar.AutoSize = true;
            _chkShowCompanySummaryBar.UseVisualStyleBackColor = false;
            _chkShowCompanySummaryBar.NonResizableFont = true;
            _chkShowCompanySummaryBar.SizeChanged += ChkShowCompanySummaryBar_SizeChanged;
            // Wired to Click rather than CheckedChanged. The handler inverts the stored flag and
            // copies it into the checkbox instead of reading Checked.
            _chkShowCompanySummaryBar.Click += ChkShowCompanySummaryBar_OnClick;

            _ShowCompanySummaryBarHelpButton.BackColor = Color.Transparent;
            _ShowCompanySummaryBarHelpButton.AutoSize = true;
            _ShowCompanySummaryBarHelpButton.TabIndex = 6;
            // Initial position only, 5 pixels past the checkbox's current right edge and 2 pixels
            // lower; ChkShowCompanySummaryBar_SizeChanged recomputes it.
            _ShowCompanySummaryBarHelpButton.Location =new Point(_chkShowCompanySummaryBar.Right+5, _chkShowCompanySummaryBar.Top+2);
            // 
            // _cntrl_PanleEx
            // 
            _cntrl_PanleEx.Controls.Add(_lblChartBackground);
            _cntrl_PanleEx.Controls.Add(_ClrChartBackground);
            _cntrl_PanleEx.Controls.Add(_chkShowEditPricesMark);
            _cntrl_PanleEx.Controls.Add(_chkShowAnnouncementAnnotation);
            _cntrl_PanleEx.Controls.Add(_chkShowCompanySummaryBar);
            _cntrl_PanleEx.Controls.Add(_ShowCompanySummaryBarHelpButton);
            _cntrl_PanleEx.Dock = DockStyle.Fill;
            _cntrl_PanleEx.Location = new Point(0, 0);
            _cntrl_PanleEx.Mirrored = false;
            _cntrl_PanleEx.Name = "_cntrl_PanleEx";
            _cntrl_PanleEx.TabIndex = 0;
            Controls.Add(_cntrl_PanleEx);
            _cntrl_PanleEx.ResumeLayout(false);
            _cntrl_PanleEx.PerformLayout();
            ResumeLayout(false);
        }
        /// <summary>
        /// Public, so it can reload the page after construction; only the constructor's call runs
        /// with _SettingPropertyFromOut set.
        /// </summary>
        public void SetProperties()
        {
            _ClrChartBackground.Color = ChartPropertiesProperties.Chart_Area_BackgroundColor;
            _chkShowEditPricesMark.Checked = ChartPropertiesProperties.Chart_Options_ShowAdjustmentMarks;
            _chkShowAnnouncementAnnotation.Checked = ChartPropertiesProperties.Chart_Options_ShowAnnouncementsAnnoutation;
            _chkShowCompanySummaryBar.Checked = ChartPropertiesProperties.ShowCompanySummaryBar;
        }
        private void SetControlsText()
        {
            // Each caption is a LanguageManager string passed to
            // TcTextTranslation.ArabizingFormText with a per-control number. Some captions get a
            // colon appended first.
            _lblChartBackground.Text = TcTextTranslation.ArabizingFormText(LanguageManager.Instance.ToStr(976, 8) + ":", 8);
            _chkShowEditPricesMark.Text = TcTextTranslation.ArabizingFormText(LanguageManager.Instance.ToStr(976, 8), 21);
            _chkShowAnnouncementAnnotation.Text = TcTextTranslation.ArabizingFormText(LanguageManager.Instance.ToStr(976, 8) + ":", 108);
            _chkShowCompanySummaryBar.Text = TcTextTranslation.ArabizingFormText(LanguageManager.Instance.ToStr(976, 8), 107);
        }

        //Change RightToLeft ControlCollection
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            // Reached after the constructor's final RightToLeft assignment when that changes the
            // value, by which point the panel exists.
            _cntrl_PanleEx.Mirrored = true;
        }

        private void ClrChartBackground_ColorChanged(object sender, EventArgs e)
        {
            // Ignores changes made while the constructor loads values, so loading neither writes
            // back nor requests an apply.
            if (_SettingPropertyFromOut) return;
            ChartPropertiesProperties.Chart_Area_BackgroundColor = _ClrChartBackground.Color;
            if (ApplyChartPropertiesRequested != null) ApplyChartPropertiesRequested(false);
        }
        private void CmbShowEditPricesMark_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ChartPropertiesProperties.Chart_Options_ShowAdjustmentMarks = _chkShowEditPricesMark.Checked;
                // Passes true, unlike the color and summary-bar handlers; the value fills the
                // delegate's needToUpdateChartData parameter.
                if (ApplyChartPropertiesRequested != null) ApplyChartPropertiesRequested(true);
            }
            catch (Exception exp)
            {
                // Logged rather than rethrown, so the exception does not leave the UI event
                // handler.
                ServerLogger.Instance.LogError(exp);
            }
        }
        private void ChkShowAnnouncementAnnotation_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ChartPropertiesProperties.Chart_Options_ShowAnnouncementsAnnoutation = _chkShowAnnouncementAnnotation.Checked;
                if (ApplyChartPropertiesRequested != null) ApplyChartPropertiesRequested(true);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }
        private void ChkShowCompanySummaryBar_OnClick(object sender, EventArgs eventArgs)
        {
            // Example: a stored false becomes true, the checkbox is set to checked, and listeners
            // receive false.
            ChartPropertiesProperties.ShowCompanySummaryBar = !ChartPropertiesProperties.ShowCompanySummaryBar;
            _chkShowCompanySummaryBar.Checked = ChartPropertiesProperties.ShowCompanySummaryBar;
            if (ApplyChartPropertiesRequested!=null) ApplyChartPropertiesRequested(false);
        }
        private void ChkShowCompanySummaryBar_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the help button 5 pixels right of the auto-sized checkbox, for example after
            // SetControlsText changes its caption and width.
            _ShowCompanySummaryBarHelpButton.Location = new Point(_chkShowCompanySummaryBar.Right + 5, _chkShowCompanySummaryBar.Top + 2);
        }
        #region Members
        private System.ComponentModel.IContainer _components;
        /// <summary>
        /// Signature of ApplyChartPropertiesRequested; the flag varies per handler as described at
        /// the event.
        /// </summary>
        public delegate void ApplyChartPropertiesRequestedParameters(bool needToUpdateChartData);
        /// <summary>
        /// Owner dialog, which supplies the edited properties object and the RightToLeft value.
        /// </summary>
        private ChartPropertiesDialog _ChartPropertiesDialog;
        /// <summary>
        /// True only while the constructor sets up the controls; read by
        /// ClrChartBackground_ColorChanged.
        /// </summary>
        private bool _SettingPropertyFromOut;
        /// <summary>
        /// Internal rather than private, so other code in the same assembly can reach these
        /// controls directly.
        /// </summary>
        internal cntrl_PanleEx _cntrl_PanleEx;
        internal CustomLabel _lblChartBackground;
        internal CustomColorPicker _ClrChartBackground;
        internal CustomCheckBox _chkShowEditPricesMark;
        internal CustomCheckBox _chkShowAnnouncementAnnotation;
        internal CustomCheckBox _chkShowCompanySummaryBar;
        internal CustomHelpButton _ShowCompanySummaryBarHelpButton;
        #endregion
    }
}
