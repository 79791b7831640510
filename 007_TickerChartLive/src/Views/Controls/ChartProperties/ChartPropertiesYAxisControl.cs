/*
 * Builds the Y-axis page of the chart properties dialog: a panel of check boxes, a font size
 * picker, two color pickers and two drop-downs, each bound to one Y-axis field of the owner
 * dialog's clsChartControlProperties. The constructor creates and lays out the controls, fills the
 * drop-downs and sets translated texts. It then copies the current property values into the
 * controls while isStartedServices is true, so the handlers that test that flag do not write back
 * during loading. After loading, each user edit writes its value straight into the owner's
 * properties object and raises ApplyChartPropertiesRequested with false.
 * HandleControlsEnabilityState disables most axis options whenever the axis itself is unchecked.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ChartControl4;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLib;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.ChartProperties;
using TickerChartLive_Properties;

#endregion

namespace TickerChartLive.Views.Controls.ChartProperties
{
    public class ChartPropertiesYAxisControl : UserControl
    {
        #region Fileds

        /// <summary>
        /// Signature of ApplyChartPropertiesRequested; every handler in this control passes false
        /// for needToUpdateChartData, so a subscriber here never receives true.
        /// </summary>
        public delegate void ApplyChartPropertiesRequestedParameters(bool needToUpdateChartData);

        private IContainer components;
        /// <summary>
        /// Load guard: while it is true, the handlers that test it return before touching
        /// ChartControlProperties, so filling the controls in the constructor neither stores values
        /// nor raises ApplyChartPropertiesRequested. The handlers for chkShowAxis, chkInvertScale
        /// and chkShowPrice do not test it.
        /// </summary>
        private bool isStartedServices = false;

        /// <summary>
        /// Backing delegate for the event; it stays null until a subscriber is added, which is why
        /// each handler checks it before calling.
        /// </summary>
        private ChartPropertiesYAxisControl.ApplyChartPropertiesRequestedParameters _applyChartPropertiesRequested;
        /// <summary>
        /// Owning dialog; it supplies the properties object, the chart whose symbol, interval and
        /// session type decide the pre/post option, and the RightToLeft value copied at the end of
        /// construction.
        /// </summary>
        private ChartPropertiesDialog mOwner;
        internal cntrl_PanleEx pnl_Axis_Options;
        internal CustomCheckBox chkShowAxis;
        internal CustomCheckBox chkShowLastPriceMark;
        internal CustomLabel lblY_Axis_Area_FontSize;
        internal CustomNumericUpDown numFontSize;
        internal CustomColorPicker clrBackgroundColor;
        internal CustomLabel Y_Color;
        internal CustomColorPicker clrFontColor;
        internal CustomLabel Y_Background;
        internal FenvoVo.CustomControls.ComboBox.CustomComboBox cmboAlignement;
        internal CustomLabel lblY_Axis_Area_Align;
        internal FenvoVo.CustomControls.ComboBox.CustomComboBox cmboAxisMeasure;
        internal CustomLabel lblY_Axis_Area_Measure;
        internal CustomCheckBox chkShowPrice;
        internal CustomCheckBox chkInvertScale;
        private CustomCheckBox chkShowPrePostLastPriceMark;

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the components container only when called from Dispose() and one exists, and
        /// always calls the base in finally so child controls are still released if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Windows Form Designer

        /// <summary>
        /// Sets only font scaling and a default size; the constructor overrides Size afterwards,
        /// and InitDesigner builds all child controls in code.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // ChartPropertiesYAxisControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ChartPropertiesYAxisControl";
            this.Size = new System.Drawing.Size(627, 431);
            this.ResumeLayout(false);
        }

        #endregion

        public event ChartPropertiesYAxisControl.ApplyChartPropertiesRequestedParameters ApplyChartPropertiesRequested
        {
            add
            {
                // Delegate.Combine returns a new delegate, so the field is reassigned; combining
                // with null leaves it unchanged.
                _applyChartPropertiesRequested = (ChartPropertiesYAxisControl.ApplyChartPropertiesRequestedParameters) Delegate.Combine(_applyChartPropertiesRequested, value);
            }
            remove
            {
                // Removing a handler that was never added returns the same delegate, so the field
                // is unchanged.
                _applyChartPropertiesRequested = (ChartPropertiesYAxisControl.ApplyChartPropertiesRequestedParameters) Delegate.Remove(_applyChartPropertiesRequested, value);
            }
        }

        /// <summary>
        /// Read through mOwner on every access, so each edit goes into the dialog's own properties
        /// object; mOwner must be set before any member uses this.
        /// </summary>
        private clsChartControlProperties ChartControlProperties
        {
            get { return mOwner.ChartControlProperties; }
        }

        #region Constructor

        /// <summary>
        /// Order matters: mOwner is set before anything reads ChartControlProperties, InitDesigner
        /// creates the controls the later steps fill, FillCmboScaleAndAlignment adds the items
        /// LoadProperties selects by index, and Translate sets texts before values are loaded.
        /// </summary>
        public ChartPropertiesYAxisControl(ChartPropertiesDialog owner, Size size)
        {
            this.isStartedServices = true;
            mOwner = owner;
            this.isStartedServices = true;
            InitializeComponent();
            Size = size;
            BackColor = Color.Transparent;
            InitDesigner();
            FillCmboScaleAndAlignment();
            Translate();
            LoadProperties();
            // Cleared only after LoadProperties, so values set during loading are ignored by the
            // guarded handlers, and edits from here on are written through.
            this.isStartedServices = false;
            // Set after the guard is cleared; if the owner's value differs from this control's,
            // OnRightToLeftChanged runs and sets the panel to mirrored.
            RightToLeft = mOwner.RightToLeft;
        }

        #endregion

        #region Methods

        #region InitDesigner

        /// <summary>
        /// Creates the controls, then places them in one column where each row is chained to the
        /// previous control: a label sits 10 pixels below the row above and its editor 10 pixels to
        /// its right and 3 pixels higher, lining a 23-pixel editor up with an 18-pixel label. For
        /// example, with chkShowAxis at (10,10) and 22 pixels tall, the font size label lands at
        /// (25,42) and ends at x=155, so numFontSize starts at (165,39). Positions therefore depend
        /// on the order of these blocks.
        /// </summary>
        private void InitDesigner()
        {
            pnl_Axis_Options = new cntrl_PanleEx();
            chkShowAxis = new CustomCheckBox();
            lblY_Axis_Area_FontSize = new CustomLabel();
            numFontSize = new CustomNumericUpDown();
            Y_Background = new CustomLabel();
            clrBackgroundColor = new CustomColorPicker();
            Y_Color = new CustomLabel();
            clrFontColor = new CustomColorPicker();
            lblY_Axis_Area_Measure = new CustomLabel();
            cmboAxisMeasure = new CustomComboBox(null);
            lblY_Axis_Area_Align = new CustomLabel();
            cmboAlignement = new CustomComboBox(null);
            chkShowPrice = new CustomCheckBox();
            chkShowLastPriceMark = new CustomCheckBox();
            chkInvertScale = new CustomCheckBox();
            chkShowPrePostLastPriceMark = new CustomCheckBox();
            // Layout is suspended on the panel and this control while the properties below change,
            // and resumed once at the end.
            pnl_Axis_Options.SuspendLayout();
            SuspendLayout();

            chkShowAxis.AutoSize = true;
            chkShowAxis.BackColor = Color.Transparent;
            chkShowAxis.Location = new Point(10, 10);
            chkShowAxis.Name = StringResource.Get(4556268);
            chkShowAxis.Size = new Size(100, 22);
            chkShowAxis.TabIndex = 16;
            chkShowAxis.Text = StringResource.Get(4556285);
            chkShowAxis.UseVisualStyleBackColor = false;
            chkShowAxis.NonResizableFont = true;
            chkShowAxis.CheckedChanged += new EventHandler(chkShowYAxis_CheckedChanged);

            lblY_Axis_Area_FontSize.AutoSize = false;
            lblY_Axis_Area_FontSize.BackColor = Color.Transparent;
            // The 15-pixel offset indents the option rows under the Show Y Axis check box.
            lblY_Axis_Area_FontSize.Location = new Point(chkShowAxis.Left + 15, chkShowAxis.Bottom + 10);
            lblY_Axis_Area_FontSize.Name = StringResource.Get(4556542);
            lblY_Axis_Area_FontSize.Size = new Size(130, 18);
            lblY_Axis_Area_FontSize.NonResizableFont = true;

            numFontSize.BackColor = Color.Transparent;
            numFontSize.Location = new Point(lblY_Axis_Area_FontSize.Right + 10, lblY_Axis_Area_FontSize.Top - 3);
            // LoadProperties later replaces the initial 8 with the stored font size.
            numFontSize.MaxValue = 40M;
            numFontSize.MinValue = 8M;
            numFontSize.Name = StringResource.Get(4556658);
            numFontSize.NumValue = 8M;
            numFontSize.Size = new Size(86, 23);
            numFontSize.ValueChanged += new EventHandler(numFontSize_ValueChanged);

            Y_Background.AutoSize = false;
            Y_Background.BackColor = Color.Transparent;
            Y_Background.Location = new Point(lblY_Axis_Area_FontSize.Left, lblY_Axis_Area_FontSize.Bottom + 10);
            Y_Background.Name = StringResource.Get(4556774);
            Y_Background.Size = new Size(130, 18);
            Y_Background.TabIndex = 13;
            Y_Background.Text = StringResource.Get(4556790);
            Y_Background.NonResizableFont = true;

            // LoadProperties overwrites this with the stored background color.
            clrBackgroundColor.Color = Color.White;
            clrBackgroundColor.Image = null;
            clrBackgroundColor.Location = new Point(Y_Background.Right + 10, Y_Background.Top - 3);
            clrBackgroundColor.MouseOverImage = null;
            clrBackgroundColor.Name = StringResource.Get(4556821);
            clrBackgroundColor.Size = new Size(86, 23);
            clrBackgroundColor.TabIndex = 14;
            clrBackgroundColor.ColorChanged += new EventHandler(clrBackgroundColor_ColorChanged);

            Y_Color.AutoSize = false;
            Y_Color.BackColor = Color.Transparent;
            Y_Color.Location = new Point(Y_Background.Left, Y_Background.Bottom + 10);
            Y_Color.Name = StringResource.Get(4556848);
            Y_Color.Size = new Size(130, 18);
            Y_Color.TabIndex = 13;
            Y_Color.Text = StringResource.Get(4556862);
            Y_Color.NonResizableFont = true;

            clrFontColor.Color = Color.White;
            clrFontColor.Image = null;
            clrFontColor.Location = new Point(Y_Color.Right + 10, Y_Color.Top - 3);
            clrFontColor.MouseOverImage = null;
            clrFontColor.Name = StringResource.Get(4556882);
            clrFontColor.Size = new Size(86, 23);
            clrFontColor.TabIndex = 14;
            clrFontColor.ColorChanged += new EventHandler(clrFontColor_ColorChanged);

            lblY_Axis_Area_Measure.AutoSize = false;
            lblY_Axis_Area_Measure.BackColor = Color.Transparent;
            lblY_Axis_Area_Measure.Location = new Point(Y_Color.Left, Y_Color.Bottom + 10);
            lblY_Axis_Area_Measure.Name = StringResource.Get(4556910);
            lblY_Axis_Area_Measure.Size = new Size(130, 18);
            lblY_Axis_Area_Measure.TabIndex = 18;
            lblY_Axis_Area_Measure.Text = StringResource.Get(4556924);
            lblY_Axis_Area_Measure.NonResizableFont = true;

            cmboAxisMeasure.BackColor = Color.Transparent;
            cmboAxisMeasure.Location = new Point(lblY_Axis_Area_Measure.Right + 10, lblY_Axis_Area_Measure.Top - 3);
            cmboAxisMeasure.Name = StringResource.Get(4556938);
            // Starts with no selection; items are added in FillCmboScaleAndAlignment and the
            // stored scale is selected in LoadProperties.
            cmboAxisMeasure.SelectedIndex = -1;
            cmboAxisMeasure.SelectedItem = null;
            cmboAxisMeasure.Size = new Size(86, 23);
            cmboAxisMeasure.TabIndex = 20;
            cmboAxisMeasure.Text = StringResource.Get(4556936);
            cmboAxisMeasure.NonResizableFont = true;
            cmboAxisMeasure.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(cmboAxisMeasure_ComboBox_SelectedIndexChanged);

            lblY_Axis_Area_Align.AutoSize = false;
            lblY_Axis_Area_Align.BackColor = Color.Transparent;
            lblY_Axis_Area_Align.Location = new Point(lblY_Axis_Area_Measure.Left, lblY_Axis_Area_Measure.Bottom + 10);
            lblY_Axis_Area_Align.Name = StringResource.Get(4556940);
            lblY_Axis_Area_Align.Size = new Size(130, 18);
            lblY_Axis_Area_Align.TabIndex = 17;
            lblY_Axis_Area_Align.Text = StringResource.Get(4556956);
            lblY_Axis_Area_Align.NonResizableFont = true;

            cmboAlignement.BackColor = Color.Transparent;
            cmboAlignement.Location = new Point(lblY_Axis_Area_Align.Right + 10, lblY_Axis_Area_Align.Top - 3);
            cmboAlignement.Name = StringResource.Get(4556974);
            cmboAlignement.SelectedIndex = -1;
            cmboAlignement.SelectedItem = null;
            cmboAlignement.Size = new Size(86, 23);
            cmboAlignement.TabIndex = 19;
            cmboAlignement.Text = StringResource.Get(4556968);
            cmboAlignement.NonResizableFont = true;
            cmboAlignement.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(cmboAlignement_ComboBox_SelectedIndexChanged);

            chkShowPrice.BackColor = Color.Transparent;
            // The check boxes are separated by 20-pixel gaps instead of the 10 used between label
            // rows.
            chkShowPrice.Location = new Point(lblY_Axis_Area_Align.Left, lblY_Axis_Area_Align.Bottom + 20);
            chkShowPrice.Name = StringResource.Get(4556992);
            chkShowPrice.Size = new Size(150, 22);
            chkShowPrice.TabIndex = 16;
            chkShowPrice.Text = StringResource.Get(4557010);
            chkShowPrice.UseVisualStyleBackColor = false;
            chkShowPrice.NonResizableFont = true;
            chkShowPrice.CheckedChanged += new EventHandler(chkShowPrice_CheckedChanged);

            chkShowLastPriceMark.BackColor = Color.Transparent;
            chkShowLastPriceMark.Location = new Point(lblY_Axis_Area_Align.Left, chkShowPrice.Bottom + 20);
            chkShowLastPriceMark.Name = StringResource.Get(4557028);
            chkShowLastPriceMark.Size = new Size(180, 22);
            chkShowLastPriceMark.TabIndex = 16;
            chkShowLastPriceMark.Text = StringResource.Get(4557045);
            chkShowLastPriceMark.UseVisualStyleBackColor = false;
            chkShowLastPriceMark.NonResizableFont = true;
            chkShowLastPriceMark.CheckedChanged += new EventHandler(chkShowLastPriceMark_CheckedChanged);

            chkInvertScale.AutoSize = true;
            chkInvertScale.BackColor = Color.Transparent;
            chkInvertScale.Location = new Point(lblY_Axis_Area_Align.Left, chkShowLastPriceMark.Bottom + 20);
            chkInvertScale.Name = StringResource.Get(4557062);
            chkInvertScale.Size = new Size(100, 22);
            chkInvertScale.TabIndex = 17;
            chkInvertScale.Text = StringResource.Get(4557079);
            chkInvertScale.UseVisualStyleBackColor = false;
            chkInvertScale.NonResizableFont = true;
            chkInvertScale.CheckedChanged += new EventHandler(chkInvertScale_CheckedChanged);

            // No Text or Name is set for this box here; Translate supplies its text.
            chkShowPrePostLastPriceMark.BackColor = Color.Transparent;
            chkShowPrePostLastPriceMark.Location = new Point(lblY_Axis_Area_Align.Left, chkInvertScale.Bottom + 20);
            // With AutoSize on and minimum and maximum height both 22, the width follows the text
            // while the height stays at 22; a width of 0 puts no limit on width.
            chkShowPrePostLastPriceMark.AutoSize = true;
            chkShowPrePostLastPriceMark.MinimumSize = new Size(0, 22);
            chkShowPrePostLastPriceMark.MaximumSize = new Size(0, 22);
            chkShowPrePostLastPriceMark.TabIndex = 16;
            chkShowPrePostLastPriceMark.UseVisualStyleBackColor = false;
            chkShowPrePostLastPriceMark.NonResizableFont = true;
            chkShowPrePostLastPriceMark.CheckedChanged += new EventHandler(ChkShowPrePostLastPriceMark_CheckedChanged);

            pnl_Axis_Options.Controls.Add(chkShowAxis);
            pnl_Axis_Options.Controls.Add(lblY_Axis_Area_FontSize);
            pnl_Axis_Options.Controls.Add(numFontSize);
            pnl_Axis_Options.Controls.Add(Y_Background);
            pnl_Axis_Options.Controls.Add(clrBackgroundColor);
            pnl_Axis_Options.Controls.Add(Y_Color);
            pnl_Axis_Options.Controls.Add(clrFontColor);
            pnl_Axis_Options.Controls.Add(lblY_Axis_Area_Measure);
            pnl_Axis_Options.Controls.Add(cmboAxisMeasure);
            pnl_Axis_Options.Controls.Add(lblY_Axis_Area_Align);
            pnl_Axis_Options.Controls.Add(cmboAlignement);
            pnl_Axis_Options.Controls.Add(chkShowPrice);
            pnl_Axis_Options.Controls.Add(chkShowLastPriceMark);
            pnl_Axis_Options.Controls.Add(chkInvertScale);
            pnl_Axis_Options.Controls.Add(chkShowPrePostLastPriceMark);
            // The panel fills this control; Mirrored starts false and is switched on by
            // OnRightToLeftChanged.
            pnl_Axis_Options.Dock = DockStyle.Fill;
            pnl_Axis_Options.Location = new Point(0, 0);
            pnl_Axis_Options.Mirrored = false;
            pnl_Axis_Options.TabIndex = 2;
            Controls.Add(pnl_Axis_Options);

            pnl_Axis_Options.ResumeLayout(true);
            pnl_Axis_Options.PerformLayout();

            ResumeLayout(true);
        }

        #endregion

        #region Load / Handle Properties

        /// <summary>
        /// Copies each stored Y-axis value into its control. When called after construction,
        /// isStartedServices is false, so nothing here suppresses the change handlers.
        /// </summary>
        public void LoadProperties()
        {
            chkShowAxis.Checked = ChartControlProperties.Chart_Options_Show_Y_Axis;
            chkInvertScale.Checked = ChartControlProperties.Y_Axis_Invert_Scale;
            numFontSize.NumValue = (decimal) ChartControlProperties.Y_Axis_Area_FontSize;
            clrBackgroundColor.Color = ChartControlProperties.Y_Axis_Area_Background;
            clrFontColor.Color = ChartControlProperties.Y_Axis_Area_Foreground;
            // The enum value is used directly as the item index, so the item order in
            // FillCmboScaleAndAlignment must match the values of ScaleType and AxisPos.
            cmboAxisMeasure.SelectedIndexWithoutEvetns = (int) ChartControlProperties.Y_Axis_Options_Scale;
            cmboAlignement.SelectedIndexWithoutEvetns = (int) ChartControlProperties.Y_Axis_Options_Alignment;
            chkShowPrice.Checked = ChartControlProperties.Y_Axis_Options_ShowLabels;
            chkShowLastPriceMark.Checked = ChartControlProperties.Y_Axis_Options_ShowLatestValue;

            // The pre/post option is shown only when the market found from the symbol's
            // abbreviation has an extended trading session and the symbol is not an index. Visible
            // must be set before HandleControlsEnabilityState, which reads it.
            string marketAbbr = StringSearchUtil.GetMarketAbrvFromSymbol(mOwner.Chart.CompanySymbol);
            chkShowPrePostLastPriceMark.Visible =
                TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetMarketByAbrv(marketAbbr).TradingSessions.HasExtendedSession &&
                !TickerChartLive.Services.Markets.MarketsInfoService.Instance.IsIndex(mOwner.Chart.CompanySymbol);
            // The stored value is loaded even when the box stays hidden.
            chkShowPrePostLastPriceMark.Checked = ChartControlProperties.Y_Axis_Options_ShowPrePostLastPrice;
            // Runs last so enablement reflects the loaded Show Y Axis value.
            HandleControlsEnabilityState();
        }

        /// <summary>
        /// Ties the background, color, scale and alignment rows and the price-related check boxes
        /// to chkShowAxis: when it is unchecked, those labels are marked disabled and those editors
        /// are disabled.
        /// </summary>
        private void HandleControlsEnabilityState()
        {
            Y_Background.MarkAsDisabled = !chkShowAxis.Checked;
            Y_Color.MarkAsDisabled = !chkShowAxis.Checked;
            lblY_Axis_Area_Align.MarkAsDisabled = !chkShowAxis.Checked;
            lblY_Axis_Area_Measure.MarkAsDisabled = !chkShowAxis.Checked;

            clrBackgroundColor.Enabled = chkShowAxis.Checked;
            clrFontColor.Enabled = chkShowAxis.Checked;
            cmboAlignement.Enabled = chkShowAxis.Checked;
            cmboAxisMeasure.Enabled = chkShowAxis.Checked;
            chkShowLastPriceMark.Enabled = chkShowAxis.Checked;
            chkShowPrice.Enabled = chkShowAxis.Checked;
            chkInvertScale.Enabled = chkShowAxis.Checked;
            // The pre/post box must also be visible, and is disabled for an intraday chart whose
            // session type is PRE_OPEN_MARKET_CLOSE; an intraday chart with another session type,
            // or a non-intraday interval with that session type, keeps it enabled.
            chkShowPrePostLastPriceMark.Enabled = chkShowAxis.Checked && chkShowPrePostLastPriceMark.Visible &&
                                        (mOwner.Chart.GetTradingSessionType() !=
                                         Common.SessionTradingHours.MarketTradingSessionType.PRE_OPEN_MARKET_CLOSE ||
                                         mOwner.Chart.CompanyInterval != EnumIntervals.intraday);
        }

        #endregion

        #region Translate

        /// <summary>
        /// Replaces the Text values set in InitDesigner with strings from ArabizingFormText, and is
        /// the only place the pre/post check box gets its text. It is called once, from the
        /// constructor, before LoadProperties.
        /// </summary>
        private void Translate()
        {
            chkShowAxis.Text = TcTextTranslation.ArabizingFormText(StringResource.Get(4557096), 19);
            lblY_Axis_Area_FontSize.Text = TcTextTranslation.ArabizingFormText(StringResource.Get(4557108), 25);
            Y_Background.Text = TcTextTranslation.ArabizingFormText(StringResource.Get(4557130), 39);
            Y_Color.Text = TcTextTranslation.ArabizingFormText(StringResource.Get(4557140), 40);
            lblY_Axis_Area_Measure.Text = TcTextTranslation.ArabizingFormText(StringResource.Get(4557182), 48);
            lblY_Axis_Area_Align.Text = TcTextTranslation.ArabizingFormText(StringResource.Get(4557234), 52);
            chkShowPrice.Text = TcTextTranslation.ArabizingFormText(StringResource.Get(4557268), 46);
            chkShowLastPriceMark.Text = TcTextTranslation.ArabizingFormText(StringResource.Get(4557318), 47);
            chkInvertScale.Text = TcTextTranslation.ArabizingFormText(StringResource.Get(4557366), 139);
            chkShowPrePostLastPriceMark.Text =
                TcTextTranslation.ArabizingFormText(StringResource.Get(4557439), 151);
        }

        /// <summary>
        /// On any RightToLeft change, in either direction, the panel is set to mirrored; nothing
        /// here sets it back to false.
        /// </summary>
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            pnl_Axis_Options.Mirrored = true;
        }
        #endregion

        #region FillCmbo's

        /// <summary>
        /// Adds three scale items and two alignment items; their positions are the values the
        /// selection handlers store as ScaleType and AxisPos and that LoadProperties reads back as
        /// indexes. A failure is logged, and the items added before it remain.
        /// </summary>
        private void FillCmboScaleAndAlignment()
        {
            try
            {
                cmboAxisMeasure.Items.Add(TcTextTranslation.ArabizingFormText(StringResource.Get(4557488), 49));
                cmboAxisMeasure.Items.Add(TcTextTranslation.ArabizingFormText(StringResource.Get(4557520), 50));
                cmboAxisMeasure.Items.Add(TcTextTranslation.ArabizingFormText(StringResource.Get(4557536), 51));

                cmboAlignement.Items.Add(TcTextTranslation.ArabizingFormText(StringResource.Get(4557556), 53));
                cmboAlignement.Items.Add(TcTextTranslation.ArabizingFormText(StringResource.Get(4557588), 54));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Enablement is refreshed before the event is raised, so the dependent controls change
        /// state even when a subscriber throws into the catch below. This handler does not test
        /// isStartedServices.
        /// </summary>
        private void chkShowYAxis_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ChartControlProperties.Chart_Options_Show_Y_Axis = chkShowAxis.Checked;
                HandleControlsEnabilityState();
                if (_applyChartPropertiesRequested != null)
                    _applyChartPropertiesRequested(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Converts the picker's decimal value to the float property; ignored during loading.
        /// </summary>
        private void numFontSize_ValueChanged(object sender, EventArgs e)
        {
            if (isStartedServices)
                return;
            ChartControlProperties.Y_Axis_Area_FontSize = (float) numFontSize.NumValue;
            if (_applyChartPropertiesRequested != null)
                _applyChartPropertiesRequested(false);
        }

        /// <summary>
        /// Ignored during loading; afterwards the picked color is stored and the event raised, and
        /// any exception, including one from a subscriber, is logged instead of propagating.
        /// </summary>
        private void clrBackgroundColor_ColorChanged(object sender, EventArgs e)
        {
            try
            {
                if (isStartedServices)
                    return;
                ChartControlProperties.Y_Axis_Area_Background = clrBackgroundColor.Color;
                if (_applyChartPropertiesRequested != null)
                    _applyChartPropertiesRequested(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Same pattern as the background picker, for the axis text color.
        /// </summary>
        private void clrFontColor_ColorChanged(object sender, EventArgs e)
        {
            try
            {
                if (isStartedServices)
                    return;
                ChartControlProperties.Y_Axis_Area_Foreground = clrFontColor.Color;
                if (_applyChartPropertiesRequested != null)
                    _applyChartPropertiesRequested(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The selected index is cast straight to ScaleType, so index 2 stores the member with
        /// value 2; the item order in FillCmboScaleAndAlignment defines the mapping.
        /// </summary>
        private void cmboAxisMeasure_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (isStartedServices)
                    return;
                ChartControlProperties.Y_Axis_Options_Scale = (ScaleType) cmboAxisMeasure.SelectedIndex;
                if (_applyChartPropertiesRequested != null)
                    _applyChartPropertiesRequested(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Does not test isStartedServices; it stores the invert flag and raises the event on each
        /// check state change.
        /// </summary>
        private void chkInvertScale_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ChartControlProperties.Y_Axis_Invert_Scale = chkInvertScale.Checked;
                if (_applyChartPropertiesRequested != null)
                    _applyChartPropertiesRequested(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Maps index 0 to AxisPos value 0 and any other index to 1; for example index 1 stores 1,
        /// and a cleared selection of -1 also stores 1.
        /// </summary>
        private void cmboAlignement_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (isStartedServices)
                    return;
                ChartControlProperties.Y_Axis_Options_Alignment = (AxisPos) (cmboAlignement.SelectedIndex == 0 ? 0 : 1);
                if (_applyChartPropertiesRequested != null)
                    _applyChartPropertiesRequested(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Also does not test isStartedServices; it stores whether price labels are shown.
        /// </summary>
        private void chkShowPrice_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ChartControlProperties.Y_Axis_Options_ShowLabels = chkShowPrice.Checked;
                if (_applyChartPropertiesRequested != null)
                    _applyChartPropertiesRequested(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Guarded like the pickers; it stores whether the latest value mark is shown.
        /// </summary>
        private void chkShowLastPriceMark_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (isStartedServices)
                    return;
                ChartControlProperties.Y_Axis_Options_ShowLatestValue = chkShowLastPriceMark.Checked;
                if (_applyChartPropertiesRequested != null)
                    _applyChartPropertiesRequested(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Guarded; it stores the pre/post last price flag, which LoadProperties reads back even
        /// while the box is hidden.
        /// </summary>
        private void ChkShowPrePostLastPriceMark_CheckedChanged(object sender, EventArgs eventArgs)
        {
            if (isStartedServices)
                return;

            ChartControlProperties.Y_Axis_Options_ShowPrePostLastPrice = this.chkShowPrePostLastPriceMark.Checked;

            if (_applyChartPropertiesRequested != null)
                _applyChartPropertiesRequested(false);
        }

        #endregion

        #endregion
    }
}
