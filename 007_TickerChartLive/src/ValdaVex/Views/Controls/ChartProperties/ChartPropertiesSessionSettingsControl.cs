/*
 * A settings page for the chart properties dialog: it shows and edits trading-session options and
 * the session-break and year-break line settings held in the owner dialog's
 * ChartControlProperties. The constructor builds and places the child controls, fills the session,
 * size and style lists, and then loads the stored values with SetProperties while the
 * isInitializing flag holds back every change handler. After that, each handler writes one value
 * straight into the shared properties object, refreshes the enabled state of the dependent
 * controls, and raises ApplyChartPropertiesRequested so the owner can redraw. Index-to-enum casts
 * tie each combo's item order to the numeric values of MarketTradingSessionType, LineThickness and
 * LineStyle.
 */
using Common;
using Common.Market;
using Common.SessionTradingHours;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomImagesCombo;
using FenvoVo.Menu.Controls.ImageCombo;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Dialogs.ChartProperties;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Controls.ChartProperties
{
    /// <summary>
    /// Hosts one docked panel of labels, pickers and combos; it has no state of its own beyond the
    /// flag and owner reference, so it always reads and writes settings through the owner dialog.
    /// </summary>
    public class ChartPropertiesSessionSettingsControl : UserControl
    {
        /// <summary>
        /// The argument is true only when the change alters which bars the chart shows, so the
        /// listener must reload data instead of just repainting.
        /// </summary>
        public delegate void ApplyChartPropertiesRequestedParameters(bool needToUpdateChartData);

        /// <summary>
        /// Raised after every accepted edit; only the session-type handler passes true, every other
        /// handler passes false.
        /// </summary>
        public event ApplyChartPropertiesRequestedParameters ApplyChartPropertiesRequested;

        public delegate void YAxisPrePostLabelStateChangedEventHandler();

        /// <summary>
        /// Raised only by the session-type handler, just before the apply request, so listeners can
        /// refresh the pre and post labels on the Y axis before the chart is reapplied.
        /// </summary>
        public event YAxisPrePostLabelStateChangedEventHandler YAxisPrePostLabelStateChanged;

        /// <summary>
        /// Compared against each followed market's Abrv in UpdateSessionControlsVisibilityState;
        /// whether that market exists and has real-time data decides if the session-type and
        /// extended-region rows are shown at all.
        /// </summary>
        private const string ExtendedSessionMarketAbrv = "MARKET_ABRV";

        /// <summary>
        /// True only from the start of the constructor until its last step; every change handler
        /// returns at once while it is set, so loading stored values into the controls does not
        /// write them back or trigger an apply.
        /// </summary>
        private bool isInitializing;
        /// <summary>
        /// Source of the chart symbol, the RightToLeft setting and the ChartControlProperties
        /// object that all handlers change in place.
        /// </summary>
        private TickerChartLive.Views.Dialogs.ChartProperties.ChartPropertiesDialog ownerDialog;
        private ChartControl4.cntrl_PanleEx mainPanel;
        private CustomLabel lblChartSession;
        private PictureBox picSessionLock;
        private CustomComboBox cmboChartSession;
        private CustomLabel lblExtendedSessionPreRegion;
        private CustomColorPicker clrExtendedSessionPreRegion;
        private CustomLabel lblExtendedSessionPostRegion;
        private CustomColorPicker clrExtendedSessionPostRegion;
        private CustomCheckBox chkShowSessionBreaks;
        private CustomLabel lblSessionBreakColor;
        private CustomColorPicker clrSessionBreakColor;
        private CustomLabel lblSessionBreakSize;
        private CustomImagesComboBox cmboSessionBreakSize;
        private CustomImagesComboBox cmboSessionBreakStyle;
        private CustomLabel lblSessionBreakStyle;
        private CustomCheckBox chkShowYearBreaks;
        private CustomLabel lblYearBreakColor;
        private CustomColorPicker clrYearBreakColor;
        private CustomLabel lblYearBreakSize;
        private CustomImagesComboBox cmboYearBreakSize;
        private CustomLabel lblYearBreakStyle;
        private CustomImagesComboBox cmboYearBreakStyle;
        private CustomCheckBox chkShowYearText;
        private IContainer components;

        /// <summary>
        /// Reads the dialog's property each time instead of caching it, so edits always land in
        /// whatever properties object the dialog currently holds.
        /// </summary>
        private TickerChartLive_Properties.clsChartControlProperties GetChartControlProperties()
        {
            return this.ownerDialog.ChartControlProperties;
        }

        /// <summary>
        /// The call order matters: controls must exist before their text, visibility and items are
        /// set, and the list items must be filled before SetProperties picks indexes from the
        /// stored enum values. The RightToLeft copy comes last, and it still runs while
        /// isInitializing is true.
        /// </summary>
        public ChartPropertiesSessionSettingsControl(TickerChartLive.Views.Dialogs.ChartProperties.ChartPropertiesDialog owner, System.Drawing.Size size)
        {
            this.ownerDialog = owner;
            this.isInitializing = true;
            // Creates the components container and a default 400 by 400 size, which the next line
            // replaces with the size the dialog passes in.
            this.InitializeComponent();
            this.Size = size;
            this.BackColor = Color.Transparent;
            this.InitDesginer();
            this.SetControlsText();
            this.UpdateSessionControlsVisibilityState();
            this.FillSessionsAvailableItems();
            this.FillLineSizeAvailableItems();
            this.FillLineStyleAvailableItems();
            this.SetProperties();
            this.RightToLeft = this.ownerDialog.RightToLeft;
            this.isInitializing = false;
        }

        /// <summary>
        /// Builds every child control with fixed pixel positions, chaining each row's Top to the
        /// Bottom of the row above. The value column is x 200, taken from cmboChartSession.Left.
        /// For example, the session label sits at y 10 with height 18, so the pre-region label goes
        /// to 28 + 15 = 43 and its picker to 43 - 3 = 40.
        /// </summary>
        private void InitDesginer()
        {
            this.mainPanel = new ChartControl4.cntrl_PanleEx();
            this.lblChartSession = new CustomLabel();
            this.picSessionLock = new PictureBox();
            this.cmboChartSession = new CustomComboBox(null);
            this.lblExtendedSessionPreRegion = new CustomLabel();
            this.clrExtendedSessionPreRegion = new CustomColorPicker();
            this.lblExtendedSessionPostRegion = new CustomLabel();
            this.clrExtendedSessionPostRegion = new CustomColorPicker();
            this.chkShowSessionBreaks = new CustomCheckBox();
            this.lblSessionBreakColor = new CustomLabel();
            this.clrSessionBreakColor = new CustomColorPicker();
            this.lblSessionBreakSize = new CustomLabel();
            this.cmboSessionBreakSize = new CustomImagesComboBox();
            this.lblSessionBreakStyle = new CustomLabel();
            this.cmboSessionBreakStyle = new CustomImagesComboBox();
            this.chkShowYearBreaks = new CustomCheckBox();
            this.lblYearBreakColor = new CustomLabel();
            this.clrYearBreakColor = new CustomColorPicker();
            this.lblYearBreakSize = new CustomLabel();
            this.cmboYearBreakSize = new CustomImagesComboBox();
            this.lblYearBreakStyle = new CustomLabel();
            this.cmboYearBreakStyle = new CustomImagesComboBox();
            this.chkShowYearText = new CustomCheckBox();
            // Layout is suspended so that adding and placing all the controls below does not
            // trigger a layout pass for each one.
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            this.mainPanel.BackColor = Color.Transparent;
            this.mainPanel.Dock = DockStyle.Fill;
            this.lblChartSession.BackColor = Color.Transparent;
            this.lblChartSession.Location = new System.Drawing.Point(10, 10);
            CustomLabel customLabel = this.lblChartSession;
            int width;
            // A narrower label is used for Arabic, which moves the lock icon left, because the
            // icon is placed at the label's Right edge: x 115 (10 + 105) or x 89 (10 + 79).
            if (!Common.GlobalFlags.IsArabic)
            {
                width = 105;
            }
            else
            {
                width = 79;
            }
            customLabel.Size = new System.Drawing.Size(width, 18);
            this.lblChartSession.NonResizableFont = true;
            this.picSessionLock.BackColor = System.Drawing.Color.Transparent;
            this.picSessionLock.Location = new System.Drawing.Point(this.lblChartSession.Right, this.lblChartSession.Top - 1);
            this.picSessionLock.Image = ObtaRia.Main.CurrentTheme.LockIcon_Large;
            this.picSessionLock.Size = this.picSessionLock.Image.Size;
            // The lock icon appears only when the user lacks the FtTimeSales feature; it is
            // independent of the session-row visibility set later.
            this.picSessionLock.Visible = !Common.AuthorizationService.Instance.IsAuthorized(FeatureType.FtTimeSales);
            this.cmboChartSession.BackColor = System.Drawing.Color.Transparent;
            // Offset 2 pixels above the label's top so the taller combo lines up with the label's
            // text; the pickers below use an offset of 3 for the same reason.
            this.cmboChartSession.Location = new System.Drawing.Point(200, this.lblChartSession.Top - 2);
            this.cmboChartSession.Size = new System.Drawing.Size(86, 24);
            this.cmboChartSession.NonResizableFont = true;
            this.cmboChartSession.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.ChartSession_ComboBoxSelectedIndexChanged);
            this.lblExtendedSessionPreRegion.BackColor = System.Drawing.Color.Transparent;
            this.lblExtendedSessionPreRegion.Location = new System.Drawing.Point(25, this.lblChartSession.Bottom + 15);
            this.lblExtendedSessionPreRegion.Size = new System.Drawing.Size(170, 18);
            this.lblExtendedSessionPreRegion.NonResizableFont = true;
            this.clrExtendedSessionPreRegion.Color = System.Drawing.Color.White;
            this.clrExtendedSessionPreRegion.Location = new System.Drawing.Point(200, this.lblExtendedSessionPreRegion.Top - 3);
            this.clrExtendedSessionPreRegion.Size = new System.Drawing.Size(86, 23);
            this.clrExtendedSessionPreRegion.ColorChanged += new System.EventHandler(this.ExtendedSessionPreRegionBackground_ColorPickerColorChanged);
            this.lblExtendedSessionPostRegion.BackColor = System.Drawing.Color.Transparent;
            this.lblExtendedSessionPostRegion.Location = new System.Drawing.Point(25, this.lblExtendedSessionPreRegion.Bottom + 15);
            this.lblExtendedSessionPostRegion.Size = new System.Drawing.Size(170, 18);
            this.lblExtendedSessionPostRegion.NonResizableFont = true;
            this.clrExtendedSessionPostRegion.Color = System.Drawing.Color.White;
            this.clrExtendedSessionPostRegion.Location = new System.Drawing.Point(200, this.lblExtendedSessionPostRegion.Top - 3);
            this.clrExtendedSessionPostRegion.Size = new System.Drawing.Size(86, 23);
            this.clrExtendedSessionPostRegion.ColorChanged += new System.EventHandler(this.ExtendedSessionPostRegionBackground_ColorPickerColorChanged);
            this.chkShowSessionBreaks.BackColor = Color.Transparent;
            this.chkShowSessionBreaks.Location = new System.Drawing.Point(10, this.clrExtendedSessionPostRegion.Bottom + 15);
            this.chkShowSessionBreaks.Size = new System.Drawing.Size(350, 22);
            this.chkShowSessionBreaks.UseVisualStyleBackColor = false;
            this.chkShowSessionBreaks.NonResizableFont = true;
            this.chkShowSessionBreaks.CheckedChanged += new System.EventHandler(this.ChkShowSessionBreaksCheckedChanged);
            this.lblSessionBreakColor.BackColor = Color.Transparent;
            // Detail rows are indented 15 pixels under their checkbox. They start disabled and
            // marked disabled, and SetProperties enables them later if the stored show flag is
            // set.
            this.lblSessionBreakColor.Location = new System.Drawing.Point(this.chkShowSessionBreaks.Left + 15, this.chkShowSessionBreaks.Bottom + 10);
            this.lblSessionBreakColor.Size = new System.Drawing.Size(50, 18);
            this.lblSessionBreakColor.TabIndex = 13;
            this.lblSessionBreakColor.NonResizableFont = true;
            this.lblSessionBreakColor.MarkAsDisabled = true;
            this.clrSessionBreakColor.Color = Color.White;
            this.clrSessionBreakColor.Image = null;
            this.clrSessionBreakColor.Location = new System.Drawing.Point(this.cmboChartSession.Left, this.lblSessionBreakColor.Top - 3);
            this.clrSessionBreakColor.MouseOverImage = null;
            this.clrSessionBreakColor.Size = new System.Drawing.Size(86, 23);
            this.clrSessionBreakColor.Enabled = false;
            this.clrSessionBreakColor.ColorChanged += new System.EventHandler(this.ClrSessionBreakColorColorChanged);
            this.lblSessionBreakSize.AutoSize = true;
            this.lblSessionBreakSize.BackColor = System.Drawing.Color.Transparent;
            this.lblSessionBreakSize.Location = new System.Drawing.Point(this.lblSessionBreakColor.Left, this.lblSessionBreakColor.Bottom + 10);
            this.lblSessionBreakSize.Size = new System.Drawing.Size(34, 18);
            this.lblSessionBreakSize.NonResizableFont = true;
            this.lblSessionBreakSize.MarkAsDisabled = true;
            this.cmboSessionBreakSize.Location = new System.Drawing.Point(this.cmboChartSession.Left, this.lblSessionBreakSize.Top - 3);
            this.cmboSessionBreakSize.Size = new System.Drawing.Size(86, 23);
            this.cmboSessionBreakSize.Enabled = false;
            this.cmboSessionBreakSize.ItemSelected += new CustomImagesComboBox.ItemSelectedEventHandler(this.CmboSessionBreakSizeComboBoxSelectedIndexChanged);
            this.lblSessionBreakStyle.AutoSize = true;
            this.lblSessionBreakStyle.BackColor = System.Drawing.Color.Transparent;
            this.lblSessionBreakStyle.Location = new System.Drawing.Point(this.lblSessionBreakColor.Left, this.lblSessionBreakSize.Bottom + 10);
            this.lblSessionBreakStyle.Size = new System.Drawing.Size(38, 18);
            this.lblSessionBreakStyle.NonResizableFont = true;
            this.lblSessionBreakStyle.MarkAsDisabled = true;
            this.cmboSessionBreakStyle.Location = new System.Drawing.Point(this.cmboChartSession.Left, this.lblSessionBreakStyle.Top - 3);
            this.cmboSessionBreakStyle.Size = new System.Drawing.Size(86, 23);
            this.cmboSessionBreakStyle.Enabled = false;
            this.cmboSessionBreakStyle.ItemSelected += new CustomImagesComboBox.ItemSelectedEventHandler(this.CmboSessionBreakStyleComboBoxSelectedIndexChanged);
            this.chkShowYearBreaks.AutoSize = true;
            this.chkShowYearBreaks.BackColor = Color.Transparent;
            // The year-break block starts 15 pixels below the session-break style row, which gives
            // the two groups the same gap as between the other sections.
            this.chkShowYearBreaks.Location = new System.Drawing.Point(this.lblChartSession.Left, this.lblSessionBreakStyle.Bottom + 15);
            this.chkShowYearBreaks.Size = new System.Drawing.Size(186, 22);
            this.chkShowYearBreaks.UseVisualStyleBackColor = false;
            this.chkShowYearBreaks.NonResizableFont = true;
            this.chkShowYearBreaks.CheckedChanged += new System.EventHandler(this.ChkShowYearBreaksCheckedChanged);
            this.lblYearBreakColor.AutoSize = true;
            this.lblYearBreakColor.BackColor = System.Drawing.Color.Transparent;
            this.lblYearBreakColor.Location = new System.Drawing.Point(this.chkShowYearBreaks.Left + 15, this.chkShowYearBreaks.Bottom + 10);
            this.lblYearBreakColor.Size = new System.Drawing.Size(68, 18);
            this.lblYearBreakColor.TabIndex = 13;
            this.lblYearBreakColor.NonResizableFont = true;
            this.lblYearBreakColor.MarkAsDisabled = true;
            this.clrYearBreakColor.Color = System.Drawing.Color.White;
            this.clrYearBreakColor.Location = new System.Drawing.Point(this.cmboChartSession.Left, this.lblYearBreakColor.Top - 3);
            this.clrYearBreakColor.Size = new System.Drawing.Size(86, 23);
            this.clrYearBreakColor.Enabled = false;
            this.clrYearBreakColor.ColorChanged += new System.EventHandler(this.ClrYearBreakColorColorChanged);
            this.lblYearBreakSize.AutoSize = true;
            this.lblYearBreakSize.BackColor = System.Drawing.Color.Transparent;
            this.lblYearBreakSize.Location = new System.Drawing.Point(this.lblYearBreakColor.Left, this.lblYearBreakColor.Bottom + 10);
            this.lblYearBreakSize.Size = new System.Drawing.Size(34, 18);
            this.lblYearBreakSize.NonResizableFont = true;
            this.lblYearBreakSize.MarkAsDisabled = true;
            this.cmboYearBreakSize.Location = new System.Drawing.Point(this.cmboChartSession.Left, this.lblYearBreakSize.Top - 3);
            this.cmboYearBreakSize.Size = new System.Drawing.Size(86, 23);
            this.cmboYearBreakSize.Enabled = false;
            this.cmboYearBreakSize.ItemSelected += new CustomImagesComboBox.ItemSelectedEventHandler(this.CmboYearBreakSizeComboBoxSelectedIndexChanged);
            this.lblYearBreakStyle.AutoSize = true;
            this.lblYearBreakStyle.BackColor = System.Drawing.Color.Transparent;
            this.lblYearBreakStyle.Location = new System.Drawing.Point(this.lblYearBreakColor.Left, this.lblYearBreakSize.Bottom + 10);
            this.lblYearBreakStyle.Size = new System.Drawing.Size(38, 18);
            this.lblYearBreakStyle.NonResizableFont = true;
            this.lblYearBreakStyle.MarkAsDisabled = true;
            this.cmboYearBreakStyle.Location = new System.Drawing.Point(this.cmboChartSession.Left, this.lblYearBreakStyle.Top - 3);
            this.cmboYearBreakStyle.Size = new System.Drawing.Size(86, 23);
            this.cmboYearBreakStyle.Enabled = false;
            this.cmboYearBreakStyle.ItemSelected += new CustomImagesComboBox.ItemSelectedEventHandler(this.CmboYearBreakStyleComboBoxSelectedIndexChanged);
            this.chkShowYearText.AutoSize = true;
            this.chkShowYearText.BackColor = Color.Transparent;
            this.chkShowYearText.Location = new System.Drawing.Point(this.lblYearBreakColor.Left, this.lblYearBreakStyle.Bottom + 10);
            this.chkShowYearText.Size = new System.Drawing.Size(186, 22);
            this.chkShowYearText.UseVisualStyleBackColor = false;
            this.chkShowYearText.NonResizableFont = true;
            // This handler is wired to CheckStateChanged, unlike the other two checkboxes, which
            // use CheckedChanged.
            this.chkShowYearText.CheckStateChanged += new System.EventHandler(this.ChkShowYearTextCheckedChanged);
            this.mainPanel.Controls.Add(this.lblChartSession);
            this.mainPanel.Controls.Add(this.picSessionLock);
            this.mainPanel.Controls.Add(this.cmboChartSession);
            this.mainPanel.Controls.Add(this.lblExtendedSessionPreRegion);
            this.mainPanel.Controls.Add(this.clrExtendedSessionPreRegion);
            this.mainPanel.Controls.Add(this.lblExtendedSessionPostRegion);
            this.mainPanel.Controls.Add(this.clrExtendedSessionPostRegion);
            this.mainPanel.Controls.Add(this.chkShowSessionBreaks);
            this.mainPanel.Controls.Add(this.lblSessionBreakColor);
            this.mainPanel.Controls.Add(this.clrSessionBreakColor);
            this.mainPanel.Controls.Add(this.lblSessionBreakSize);
            this.mainPanel.Controls.Add(this.cmboSessionBreakSize);
            this.mainPanel.Controls.Add(this.lblSessionBreakStyle);
            this.mainPanel.Controls.Add(this.cmboSessionBreakStyle);
            this.mainPanel.Controls.Add(this.chkShowYearBreaks);
            this.mainPanel.Controls.Add(this.lblYearBreakColor);
            this.mainPanel.Controls.Add(this.clrYearBreakColor);
            this.mainPanel.Controls.Add(this.lblYearBreakSize);
            this.mainPanel.Controls.Add(this.cmboYearBreakSize);
            this.mainPanel.Controls.Add(this.lblYearBreakStyle);
            this.mainPanel.Controls.Add(this.cmboYearBreakStyle);
            this.mainPanel.Controls.Add(this.chkShowYearText);
            // Only the panel is added to this control; it fills the whole area, and
            // OnRightToLeftChanged mirrors it.
            base.Controls.Add(this.mainPanel);
            this.mainPanel.ResumeLayout(true);
            this.mainPanel.PerformLayout();
            base.ResumeLayout(true);
        }

        /// <summary>
        /// Each caption is passed through TcTextTranslation with a numeric text id, so the shown
        /// text follows the active language. The Color, Size and Style ids are shared by the
        /// session and year groups.
        /// </summary>
        private void SetControlsText()
        {
            this.lblChartSession.Text = TcTextTranslation.ArabizingFormText("CalsaNor Session", 143);
            this.lblExtendedSessionPreRegion.Text = TcTextTranslation.ArabizingFormText("Extended Session Pre Region", 146);
            this.lblExtendedSessionPostRegion.Text = TcTextTranslation.ArabizingFormText("Extended Session Post Region:", 147);
            this.chkShowSessionBreaks.Text = TcTextTranslation.ArabizingFormText("Show Session Breaks", 111);
            this.lblSessionBreakColor.Text = TcTextTranslation.ArabizingFormText("Color", 43);
            this.lblSessionBreakSize.Text = TcTextTranslation.ArabizingFormText("Size", 44);
            this.lblSessionBreakStyle.Text = TcTextTranslation.ArabizingFormText("Style", 45);
            this.chkShowYearBreaks.Text = TcTextTranslation.ArabizingFormText("Show Year Breaks", 140);
            this.lblYearBreakColor.Text = TcTextTranslation.ArabizingFormText("Color", 43);
            this.lblYearBreakSize.Text = TcTextTranslation.ArabizingFormText("Size", 44);
            this.lblYearBreakStyle.Text = TcTextTranslation.ArabizingFormText("Style", 45);
            this.chkShowYearText.Text = TcTextTranslation.ArabizingFormText("Show Text", 141);
        }

        /// <summary>
        /// Item order must follow the enum's numeric values: the session handler casts
        /// SelectedIndex to MarketTradingSessionType, and SetProperties maps only Extended to index
        /// 1.
        /// </summary>
        private void FillSessionsAvailableItems()
        {
            this.cmboChartSession.Items.Add(new ExtendedComboBoxItem(MarketTradingSessionType.Regular.ToString(), TcTextTranslation.ArabizingFormText("Regular Session", 144)));
            this.cmboChartSession.Items.Add(new ExtendedComboBoxItem(MarketTradingSessionType.Extended.ToString(), TcTextTranslation.ArabizingFormText("Extended Session", 145)));
            // Starts on the first item, Regular, before SetProperties chooses the stored one.
            this.cmboChartSession.SelectedIndexWithoutEvetns = 0;
        }

        /// <summary>
        /// Five thickness images are added to each combo, at indexes 0 to 4. The break handlers
        /// cast the selected index to LineThickness and SetProperties casts the stored value back
        /// to an int index, so the image order must match that enum.
        /// </summary>
        private void FillLineSizeAvailableItems()
        {
            this.cmboSessionBreakSize.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX1));
            this.cmboSessionBreakSize.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX2));
            this.cmboSessionBreakSize.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX3));
            this.cmboSessionBreakSize.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX4));
            this.cmboSessionBreakSize.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX5));
            this.cmboYearBreakSize.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX1));
            this.cmboYearBreakSize.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX2));
            this.cmboYearBreakSize.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX3));
            this.cmboYearBreakSize.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX4));
            this.cmboYearBreakSize.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX5));
        }

        /// <summary>
        /// Same index-to-enum rule as the size combos, here with LineStyle: solid, dashed, dotted,
        /// dash-dot and dash-dot-dot at indexes 0 to 4.
        /// </summary>
        private void FillLineStyleAvailableItems()
        {
            this.cmboSessionBreakStyle.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleSolid));
            this.cmboSessionBreakStyle.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashed));
            this.cmboSessionBreakStyle.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDoted));
            this.cmboSessionBreakStyle.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDot));
            this.cmboSessionBreakStyle.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDotDot));
            this.cmboYearBreakStyle.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleSolid));
            this.cmboYearBreakStyle.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashed));
            this.cmboYearBreakStyle.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDoted));
            this.cmboYearBreakStyle.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDot));
            this.cmboYearBreakStyle.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDotDot));
        }

        /// <summary>
        /// Copies the stored chart properties into the controls and then refreshes each group's
        /// enabled state. It is public, but the handlers are held back only while isInitializing is
        /// true, which happens only inside the constructor.
        /// </summary>
        public void SetProperties()
        {
            // The market is resolved from the chart's symbol, and its trading sessions decide
            // whether a session choice is offered.
            string marketAbrvFromSymbol = StringSearchUtil.GetMarketAbrvFromSymbol(this.ownerDialog.Chart.CompanySymbol);
            // Session switching is allowed only when the symbol's market has an extended session
            // and the symbol is not an index.
            this.cmboChartSession.Enabled = (MarketsInfoService.Instance.GetMarketByAbrv(marketAbrvFromSymbol).TradingSessions.HasExtendedSession && !MarketsInfoService.Instance.IsIndex(this.ownerDialog.Chart.CompanySymbol));
            // Extended (index 1) is shown only when the combo is enabled and Extended is stored;
            // otherwise Regular (index 0) is shown. For example, an index symbol with Extended
            // stored still shows Regular, and the stored value is not changed here.
            this.cmboChartSession.SelectedIndex = ((!this.cmboChartSession.Enabled || this.GetChartControlProperties().TradingSessionType != MarketTradingSessionType.Extended) ? 0 : 1);
            this.clrExtendedSessionPreRegion.Color = this.GetChartControlProperties().ExtendedSessionPreRegion_Color;
            this.clrExtendedSessionPostRegion.Color = this.GetChartControlProperties().ExtendedSessionPostRegion_Color;
            // This reads the stored TradingSessionType, not the combo's selection, to decide
            // whether the extended-region pickers are enabled.
            this.UpdateSessionsControlsEnabilityState();
            this.chkShowSessionBreaks.Checked = this.GetChartControlProperties().Show_Session_Breaks;
            this.clrSessionBreakColor.Color = this.GetChartControlProperties().Session_Breaks_Color;
            // The stored weight's numeric value becomes the combo index directly, so a value
            // outside 0 to 4 has no matching item.
            this.cmboSessionBreakSize.SelectedIndex = (int)this.GetChartControlProperties().Session_Breaks_Weight;
            this.cmboSessionBreakStyle.SelectedIndex = (int)this.GetChartControlProperties().Session_Breaks_Style;
            // Runs after the checkbox is set so the session-break detail controls follow the
            // loaded Show_Session_Breaks value.
            this.UpdateIntradaySessionControlsEnablityState();
            this.chkShowYearBreaks.Checked = this.GetChartControlProperties().Show_Year_Breaks;
            this.clrYearBreakColor.Color = this.GetChartControlProperties().Year_Breaks_Color;
            this.cmboYearBreakSize.SelectedIndex = (int)this.GetChartControlProperties().Year_Breaks_Weight;
            this.cmboYearBreakStyle.SelectedIndex = (int)this.GetChartControlProperties().Year_Breaks_Style;
            this.chkShowYearText.Checked = this.GetChartControlProperties().Show_Year_Breaks_Text;
            // Runs last so the year detail controls, including Show Text, follow the loaded
            // Show_Year_Breaks value.
            this.UpdateYearSessionControlEnabilityState();
        }

        /// <summary>
        /// Decides once, at construction, whether the session-type and extended-region rows appear.
        /// When they are hidden, the break sections are moved up to fill the freed space.
        /// </summary>
        private void UpdateSessionControlsVisibilityState()
        {
            // Only predefined watchlists are used, with unfollowed entries removed; the result is
            // one row per market.
            List<MarketRowInfo> markets = WatchlistsService.Instance.GetPredefinedWatchlists().IgnoreUnFollowed().ToMarketsInfo();
            MarketRowInfo market = markets.Where((MarketRowInfo curMarket) => curMarket.Abrv == ExtendedSessionMarketAbrv).FirstOrDefault();
            // A missing market counts the same as one without real-time data, so an empty list
            // hides the session rows.
            bool isRealtimeMarket = market != null && market.HasRealTimeData;
            if (!isRealtimeMarket)
            {
                // Rebuilds the same vertical chain as InitDesginer, but starting at y 10. For
                // example, the checkbox spans 10 to 32, the color label goes to 42, its picker to
                // 39, and each later row follows the same +10 or +15 gaps.
                this.chkShowSessionBreaks.Top = 10;
                this.lblSessionBreakColor.Top = this.chkShowSessionBreaks.Bottom + 10;
                this.clrSessionBreakColor.Top = this.lblSessionBreakColor.Top - 3;
                this.lblSessionBreakSize.Top = this.lblSessionBreakColor.Bottom + 10;
                this.cmboSessionBreakSize.Top = this.lblSessionBreakSize.Top - 3;
                this.lblSessionBreakStyle.Top = this.lblSessionBreakSize.Bottom + 10;
                this.cmboSessionBreakStyle.Top = this.lblSessionBreakStyle.Top - 3;
                this.chkShowYearBreaks.Top = this.lblSessionBreakStyle.Bottom + 15;
                this.lblYearBreakColor.Top = this.chkShowYearBreaks.Bottom + 10;
                this.clrYearBreakColor.Top = this.lblYearBreakColor.Top - 3;
                this.lblYearBreakSize.Top = this.lblYearBreakColor.Bottom + 10;
                this.cmboYearBreakSize.Top = this.lblYearBreakSize.Top - 3;
                this.lblYearBreakStyle.Top = this.lblYearBreakSize.Bottom + 10;
                this.cmboYearBreakStyle.Top = this.lblYearBreakStyle.Top - 3;
                this.chkShowYearText.Top = this.lblYearBreakStyle.Bottom + 10;
            }
            // Each chained assignment sets the label and its control to the same visibility in one
            // statement.
            this.lblChartSession.Visible = (this.cmboChartSession.Visible = isRealtimeMarket);
            this.lblExtendedSessionPostRegion.Visible = (this.clrExtendedSessionPostRegion.Visible = isRealtimeMarket);
            this.lblExtendedSessionPreRegion.Visible = (this.clrExtendedSessionPreRegion.Visible = isRealtimeMarket);
        }

        /// <summary>
        /// The pre and post region labels and pickers go together: both are active only when the
        /// stored session type is Extended. With Regular stored, the labels are greyed and the
        /// pickers disabled.
        /// </summary>
        private void UpdateSessionsControlsEnabilityState()
        {
            this.lblExtendedSessionPostRegion.MarkAsDisabled = (this.lblExtendedSessionPreRegion.MarkAsDisabled = (this.GetChartControlProperties().TradingSessionType != MarketTradingSessionType.Extended));
            this.clrExtendedSessionPostRegion.Enabled = (this.clrExtendedSessionPreRegion.Enabled = (this.GetChartControlProperties().TradingSessionType == MarketTradingSessionType.Extended));
        }

        /// <summary>
        /// All three session-break value controls and their labels follow the show checkbox, so
        /// turning it off greys the whole group while keeping the stored values.
        /// </summary>
        private void UpdateIntradaySessionControlsEnablityState()
        {
            this.clrSessionBreakColor.Enabled = this.chkShowSessionBreaks.Checked;
            this.cmboSessionBreakSize.Enabled = this.chkShowSessionBreaks.Checked;
            this.cmboSessionBreakStyle.Enabled = this.chkShowSessionBreaks.Checked;
            this.lblSessionBreakSize.MarkAsDisabled = !this.chkShowSessionBreaks.Checked;
            this.lblSessionBreakStyle.MarkAsDisabled = !this.chkShowSessionBreaks.Checked;
            this.lblSessionBreakColor.MarkAsDisabled = !this.chkShowSessionBreaks.Checked;
        }

        /// <summary>
        /// Same rule for the year group, which also covers the Show Text checkbox; that checkbox
        /// has no separate label to mark.
        /// </summary>
        private void UpdateYearSessionControlEnabilityState()
        {
            this.clrYearBreakColor.Enabled = this.chkShowYearBreaks.Checked;
            this.cmboYearBreakSize.Enabled = this.chkShowYearBreaks.Checked;
            this.cmboYearBreakStyle.Enabled = this.chkShowYearBreaks.Checked;
            this.chkShowYearText.Enabled = this.chkShowYearBreaks.Checked;
            this.lblYearBreakSize.MarkAsDisabled = !this.chkShowYearBreaks.Checked;
            this.lblYearBreakStyle.MarkAsDisabled = !this.chkShowYearBreaks.Checked;
            this.lblYearBreakColor.MarkAsDisabled = !this.chkShowYearBreaks.Checked;
        }

        /// <summary>
        /// This is the only handler that asks for a data update, because changing the session type
        /// changes which bars the chart holds.
        /// </summary>
        private void ChartSession_ComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.isInitializing)
            {
                return;
            }
            // The index is cast straight to the enum, which relies on the Regular-then-Extended
            // item order from FillSessionsAvailableItems.
            this.GetChartControlProperties().TradingSessionType = (MarketTradingSessionType)this.cmboChartSession.SelectedIndex;
            // Re-evaluated from the value just stored, so selecting Extended enables the region
            // pickers at once.
            this.UpdateSessionsControlsEnabilityState();
            // The Y-axis notice goes out before the apply request so listeners can update the axis
            // labels before the chart is reapplied.
            if (this.YAxisPrePostLabelStateChanged != null)
            {
                this.YAxisPrePostLabelStateChanged();
            }
            if (this.ApplyChartPropertiesRequested != null)
            {
                this.ApplyChartPropertiesRequested(true);
            }
        }

        /// <summary>
        /// A color-only change, so the apply request passes false and the chart is only repainted.
        /// </summary>
        private void ExtendedSessionPreRegionBackground_ColorPickerColorChanged(object sender, EventArgs e)
        {
            if (this.isInitializing)
            {
                return;
            }
            this.GetChartControlProperties().ExtendedSessionPreRegion_Color = this.clrExtendedSessionPreRegion.Color;
            if (this.ApplyChartPropertiesRequested != null)
            {
                this.ApplyChartPropertiesRequested(false);
            }
        }

        private void ExtendedSessionPostRegionBackground_ColorPickerColorChanged(object sender, EventArgs e)
        {
            if (this.isInitializing)
            {
                return;
            }
            this.GetChartControlProperties().ExtendedSessionPostRegion_Color = this.clrExtendedSessionPostRegion.Color;
            if (this.ApplyChartPropertiesRequested != null)
            {
                this.ApplyChartPropertiesRequested(false);
            }
        }

        /// <summary>
        /// Stores the flag, then updates the detail controls, then requests a redraw without
        /// reloading data.
        /// </summary>
        private void ChkShowSessionBreaksCheckedChanged(object sender, EventArgs e)
        {
            if (this.isInitializing)
            {
                return;
            }
            this.GetChartControlProperties().Show_Session_Breaks = this.chkShowSessionBreaks.Checked;
            this.UpdateIntradaySessionControlsEnablityState();
            if (this.ApplyChartPropertiesRequested != null)
            {
                this.ApplyChartPropertiesRequested(false);
            }
        }

        private void ClrSessionBreakColorColorChanged(object sender, EventArgs e)
        {
            if (this.isInitializing)
            {
                return;
            }
            this.GetChartControlProperties().Session_Breaks_Color = this.clrSessionBreakColor.Color;
            if (this.ApplyChartPropertiesRequested != null)
            {
                this.ApplyChartPropertiesRequested(false);
            }
        }

        /// <summary>
        /// The selected item passed in is not used; the new value comes from the combo's
        /// SelectedIndex, cast to LineThickness.
        /// </summary>
        private void CmboSessionBreakSizeComboBoxSelectedIndexChanged(object sender, CustomImageComboItemBase e)
        {
            if (this.isInitializing)
            {
                return;
            }
            this.GetChartControlProperties().Session_Breaks_Weight = (LineThickness)this.cmboSessionBreakSize.SelectedIndex;
            if (this.ApplyChartPropertiesRequested != null)
            {
                this.ApplyChartPropertiesRequested(false);
            }
        }

        /// <summary>
        /// Casts the index to LineStyle, which relies on the image order from
        /// FillLineStyleAvailableItems.
        /// </summary>
        private void CmboSessionBreakStyleComboBoxSelectedIndexChanged(object sender, CustomImageComboItemBase e)
        {
            if (this.isInitializing)
            {
                return;
            }
            this.GetChartControlProperties().Session_Breaks_Style = (LineStyle)this.cmboSessionBreakStyle.SelectedIndex;
            if (this.ApplyChartPropertiesRequested != null)
            {
                this.ApplyChartPropertiesRequested(false);
            }
        }

        /// <summary>
        /// Turning year breaks off also disables Show Text, but the stored Show_Year_Breaks_Text
        /// value is left as it is.
        /// </summary>
        private void ChkShowYearBreaksCheckedChanged(object sender, EventArgs e)
        {
            if (this.isInitializing)
            {
                return;
            }
            this.GetChartControlProperties().Show_Year_Breaks = this.chkShowYearBreaks.Checked;
            this.UpdateYearSessionControlEnabilityState();
            if (this.ApplyChartPropertiesRequested != null)
            {
                this.ApplyChartPropertiesRequested(false);
            }
        }

        private void ClrYearBreakColorColorChanged(object sender, EventArgs e)
        {
            if (this.isInitializing)
            {
                return;
            }
            this.GetChartControlProperties().Year_Breaks_Color = this.clrYearBreakColor.Color;
            if (this.ApplyChartPropertiesRequested != null)
            {
                this.ApplyChartPropertiesRequested(false);
            }
        }

        /// <summary>
        /// Same index-to-LineThickness cast as the session-break size handler, applied to the
        /// year-break weight.
        /// </summary>
        private void CmboYearBreakSizeComboBoxSelectedIndexChanged(object sender, CustomImageComboItemBase e)
        {
            if (this.isInitializing)
            {
                return;
            }
            this.GetChartControlProperties().Year_Breaks_Weight = (LineThickness)this.cmboYearBreakSize.SelectedIndex;
            if (this.ApplyChartPropertiesRequested != null)
            {
                this.ApplyChartPropertiesRequested(false);
            }
        }

        private void CmboYearBreakStyleComboBoxSelectedIndexChanged(object sender, CustomImageComboItemBase e)
        {
            if (this.isInitializing)
            {
                return;
            }
            this.GetChartControlProperties().Year_Breaks_Style = (LineStyle)this.cmboYearBreakStyle.SelectedIndex;
            if (this.ApplyChartPropertiesRequested != null)
            {
                this.ApplyChartPropertiesRequested(false);
            }
        }

        /// <summary>
        /// Wired to CheckStateChanged; it stores the checkbox's Checked value and requests a
        /// repaint without reloading data.
        /// </summary>
        private void ChkShowYearTextCheckedChanged(object sender, EventArgs e)
        {
            if (this.isInitializing)
            {
                return;
            }
            this.GetChartControlProperties().Show_Year_Breaks_Text = this.chkShowYearText.Checked;
            if (this.ApplyChartPropertiesRequested != null)
            {
                this.ApplyChartPropertiesRequested(false);
            }
        }

        /// <summary>
        /// Sets the panel's Mirrored to true whatever the new RightToLeft value is; the constructor
        /// triggers this when it copies the dialog's RightToLeft.
        /// </summary>
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            this.mainPanel.Mirrored = true;
        }

        /// <summary>
        /// The components container is disposed here; the child controls are disposed by the base
        /// Control when it disposes its Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up only the container, font-based scaling and a default size; the visible controls
        /// are created in InitDesginer, and the constructor replaces this size right after the
        /// call.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Size = new Size(400, 400);
        }
    }
}
