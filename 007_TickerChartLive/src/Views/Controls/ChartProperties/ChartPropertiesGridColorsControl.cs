/*
 * Edits the chart's grid-line and crosshair settings in place on the properties object owned by
 * the parent dialog. The constructor builds and positions the child controls, fills the size and
 * style combos with five theme images each, sets translated captions, and then copies current
 * values in while _isLoading is true, so the colour and combo handlers ignore those assignments.
 * After that, each user edit writes straight to the dialog's clsChartControlProperties and raises
 * ApplyChartPropertiesRequested with false. The horizontal grid controls map to the Y_Axis_Grid_*
 * properties, the vertical ones to X_Axis_Grid_*, and clrCross to CrossHair_Lines_Color.
 */
using System;
using System.Windows.Forms;
using TickerChartLive_Properties;
namespace TickerChartLive.Views.Controls.ChartProperties
{
    /// <summary>
    /// Keeps no copy of the settings, so by the time ApplyChartPropertiesRequested fires, the
    /// change is already on the dialog's properties object.
    /// </summary>
    public class ChartPropertiesGridColorsControl : UserControl
    {
        #region Event
        /// <summary>
        /// Subscribers get a flag saying whether chart data must be refreshed; every raise in this
        /// control passes false.
        /// </summary>
        public delegate void ApplyChartPropertiesRequestedParameters(bool needToUpdateChartData);
        /// <summary>
        /// Subscribers can only attach after the constructor returns, so nothing is delivered
        /// during the initial load even if a handler runs then.
        /// </summary>
        public event ApplyChartPropertiesRequestedParameters ApplyChartPropertiesRequested;
        #endregion

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set first in the constructor. _chartControlProperties and the final RightToLeft copy
        /// both read through it, so a null owner makes construction throw from LoadProperties,
        /// which has no try block.
        /// </summary>
        private TickerChartLive.Views.Dialogs.ChartProperties.ChartPropertiesDialog parentForm;
        /// <summary>
        /// True from the start of construction until LoadProperties finishes. The colour and combo
        /// handlers return early while it is set, so loading saved values neither writes them back
        /// nor raises the event.
        /// </summary>
        private bool _isLoading;

        internal ChartControl4.cntrl_PanleEx pnlMain;
        internal FenvoVo.CustomControls.CustomCheckBox chkShowHGridLine;
        internal FenvoVo.CustomControls.CustomLabel lblHLineClr;
        internal FenvoVo.CustomControls.CustomColorPicker clrUpColor;
        internal FenvoVo.CustomControls.CustomLabel lblHLineSize;
        internal FenvoVo.CustomControls.CustomImagesCombo.CustomImagesComboBox cmboHLineSize;
        internal FenvoVo.CustomControls.CustomLabel lblHLineStyle;
        internal FenvoVo.CustomControls.CustomImagesCombo.CustomImagesComboBox cmboHLineStyle;
        internal FenvoVo.CustomControls.CustomCheckBox chkShowVGridLine;
        internal FenvoVo.CustomControls.CustomLabel lblVLineClr;
        internal FenvoVo.CustomControls.CustomColorPicker clrVLineColor;
        internal FenvoVo.CustomControls.CustomLabel lblVLineStyle;
        internal FenvoVo.CustomControls.CustomImagesCombo.CustomImagesComboBox cmboVLineStyle;
        internal FenvoVo.CustomControls.CustomLabel lblVLineSize;
        internal FenvoVo.CustomControls.CustomImagesCombo.CustomImagesComboBox cmboVLineSize;
        internal FenvoVo.CustomControls.CustomLabel lblCrossHLnClr;
        internal FenvoVo.CustomControls.CustomColorPicker clrCross;

        /// <summary>
        /// Reads the dialog's property on every access rather than caching it, so edits always land
        /// on whatever object the dialog exposes at that moment.
        /// </summary>
        private clsChartControlProperties _chartControlProperties
        {
            get { return this.parentForm.ChartControlProperties; }
        }

        /// <summary>
        /// base.Dispose sits in finally, so the control and the children added to its Controls
        /// collection are still released even if disposing the container throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Sets only font-based autoscaling. The child controls are created in InitDesigner, which
        /// the constructor calls right after this.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Order matters here. InitDesigner must create the combos before the Fill calls add items,
        /// the items must exist before LoadProperties sets SelectedIndex, and Translate needs the
        /// labels to exist. The size argument replaces whatever size InitializeComponent leaves.
        /// </summary>
        public ChartPropertiesGridColorsControl(TickerChartLive.Views.Dialogs.ChartProperties.ChartPropertiesDialog owner, System.Drawing.Size size)
        {

            // Raised before any control exists, so ColorChanged or ItemSelected raised while
            // LoadProperties assigns saved values is ignored by the handlers that check it.
            _isLoading = true;
            this.parentForm = owner;
            _isLoading = true;
            InitializeComponent();
            this.Size = size;
            this.BackColor = System.Drawing.Color.Transparent;
            this.InitDesigner();
            // Both size combos get the same five images, so a saved weight maps to the same list
            // position on either axis.
            this.FillCmboLineSize(cmboHLineSize);
            this.FillCmboLineSize(cmboVLineSize);
            this.FillCmboStyle(cmboHLineStyle);
            this.FillCmboStyle(cmboVLineStyle);
            this.Translate();
            // Runs while _isLoading is still true; clearing it on the next line is what lets later
            // user edits reach the properties object.
            this.LoadProperties();
            _isLoading = false;
            // Copied last, after layout, so when this assignment changes the value,
            // OnRightToLeftChanged runs with pnlMain already in place.
            this.RightToLeft = parentForm.RightToLeft;
        }

        /// <summary>
        /// Creates every child control, lays them out top to bottom in three groups (horizontal
        /// grid, vertical grid, crosshair colour) inside pnlMain, and wires their change events. An
        /// exception is logged and swallowed, which can leave later fields null and make the
        /// following LoadProperties call throw.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                this.pnlMain = new ChartControl4.cntrl_PanleEx();
                this.chkShowHGridLine = new FenvoVo.CustomControls.CustomCheckBox();
                this.lblHLineClr = new FenvoVo.CustomControls.CustomLabel();
                this.clrUpColor = new FenvoVo.CustomControls.CustomColorPicker();
                this.lblHLineSize = new FenvoVo.CustomControls.CustomLabel();
                this.cmboHLineSize = new FenvoVo.CustomControls.CustomImagesCombo.CustomImagesComboBox();
                this.lblHLineStyle = new FenvoVo.CustomControls.CustomLabel();
                this.cmboHLineStyle = new FenvoVo.CustomControls.CustomImagesCombo.CustomImagesComboBox();
                this.chkShowVGridLine = new FenvoVo.CustomControls.CustomCheckBox();
                this.lblVLineClr = new FenvoVo.CustomControls.CustomLabel();
                this.clrVLineColor = new FenvoVo.CustomControls.CustomColorPicker();
                this.lblVLineSize = new FenvoVo.CustomControls.CustomLabel();
                this.cmboVLineSize = new FenvoVo.CustomControls.CustomImagesCombo.CustomImagesComboBox();
                this.lblVLineStyle = new FenvoVo.CustomControls.CustomLabel();
                this.cmboVLineStyle = new FenvoVo.CustomControls.CustomImagesCombo.CustomImagesComboBox();
                this.clrCross = new FenvoVo.CustomControls.CustomColorPicker();
                this.lblCrossHLnClr = new FenvoVo.CustomControls.CustomLabel();
                // Layout is suspended on both the panel and this control while the many properties
                // below change, and resumed once at the end.
                this.pnlMain.SuspendLayout();
                this.SuspendLayout();
                //
                //chkShowHGridLine
                //
                this.chkShowHGridLine.AutoSize = true;
                this.chkShowHGridLine.BackColor = System.Drawing.Color.Transparent;
                // Everything below is placed relative to this checkbox. Each Location reads the
                // Left, Right, Top or Bottom of a control set earlier, so moving this point or
                // changing an earlier Size shifts the whole column.
                this.chkShowHGridLine.Location = new System.Drawing.Point(10, 10);
                this.chkShowHGridLine.Name = "chkShowHGridLine";
                this.chkShowHGridLine.Size = new System.Drawing.Size(186, 22);
                this.chkShowHGridLine.TabIndex = 16;
                this.chkShowHGridLine.UseVisualStyleBackColor = false;
                this.chkShowHGridLine.NonResizableFont = true;
                this.chkShowHGridLine.CheckedChanged += new System.EventHandler(this.chkShowHGridLine_CheckedChanged);
                //
                //lblHLineClr
                //
                this.lblHLineClr.BackColor = System.Drawing.Color.Transparent;
                // Indented 15 px from the checkbox's left edge and 10 px below it; the following
                // rows keep this indent by reusing lblHLineClr.Left.
                this.lblHLineClr.Location = new System.Drawing.Point(this.chkShowHGridLine.Left + 15, this.chkShowHGridLine.Bottom + 10);
                this.lblHLineClr.Name = "lblHLineClr";
                this.lblHLineClr.Size = new System.Drawing.Size(130, 18);
                this.lblHLineClr.TabIndex = 13;
                this.lblHLineClr.NonResizableFont = true;
                //
                //clrUpColor
                //
                this.clrUpColor.Color = System.Drawing.Color.White;
                this.clrUpColor.Image = null;
                // Pickers and combos sit 10 px right of their label and 3 px higher. With the
                // label 130 px wide, the picker starts 140 px right of the label's left edge.
                this.clrUpColor.Location = new System.Drawing.Point(this.lblHLineClr.Right + 10, this.lblHLineClr.Top - 3);
                this.clrUpColor.MouseOverImage = null;
                this.clrUpColor.Name = "clrUpColor";
                this.clrUpColor.Size = new System.Drawing.Size(86, 23);
                this.clrUpColor.TabIndex = 14;
                // Wired after Color is set to White, so that default assignment cannot reach the
                // handler.
                this.clrUpColor.ColorChanged += new System.EventHandler(this.clrUpColor_ColorChanged);
                //
                //lblHLineSize
                //
                this.lblHLineSize.BackColor = System.Drawing.Color.Transparent;
                this.lblHLineSize.Location = new System.Drawing.Point(this.lblHLineClr.Left, this.lblHLineClr.Bottom + 10);
                this.lblHLineSize.Name = "lblHLineSize";
                this.lblHLineSize.Size = new System.Drawing.Size(130, 18);
                this.lblHLineSize.TabIndex = 11;
                this.lblHLineSize.NonResizableFont = true;
                //
                //cmboHLineSize
                //
                this.cmboHLineSize.Location = new System.Drawing.Point(this.lblHLineSize.Right + 10, this.lblHLineSize.Top - 3);
                this.cmboHLineSize.Name = "cmboHLineSize";
                // Starts with no selection; LoadProperties picks the saved position once
                // FillCmboLineSize has added the items.
                this.cmboHLineSize.SelectedIndex = -1;
                this.cmboHLineSize.SelectedItem = null;
                this.cmboHLineSize.Size = new System.Drawing.Size(86, 23);
                this.cmboHLineSize.TabIndex = 12;
                // ItemSelected drives edits; the handler ignores the item it is passed and reads
                // SelectedIndex instead.
                this.cmboHLineSize.ItemSelected += new FenvoVo.CustomControls.CustomImagesCombo.CustomImagesComboBox.ItemSelectedEventHandler(this.cmboHLineSize_ComboBox_SelectedIndexChanged);
                //
                //lblHLineStyle
                //
                this.lblHLineStyle.BackColor = System.Drawing.Color.Transparent;
                this.lblHLineStyle.Location = new System.Drawing.Point(this.lblHLineClr.Left, this.lblHLineSize.Bottom + 10);
                this.lblHLineStyle.Name = "lblHLineStyle";
                this.lblHLineStyle.Size = new System.Drawing.Size(130, 18);
                this.lblHLineStyle.TabIndex = 11;
                this.lblHLineStyle.NonResizableFont = true;
                //
                //cmboHLineStyle
                //
                this.cmboHLineStyle.Location = new System.Drawing.Point(this.lblHLineStyle.Right + 10, this.lblHLineStyle.Top - 3);
                this.cmboHLineStyle.Name = "cmboHLineStyle";
                this.cmboHLineStyle.SelectedIndex = -1;
                this.cmboHLineStyle.SelectedItem = null;
                this.cmboHLineStyle.Size = new System.Drawing.Size(86, 23);
                this.cmboHLineStyle.TabIndex = 12;
                this.cmboHLineStyle.ItemSelected += new FenvoVo.CustomControls.CustomImagesCombo.CustomImagesComboBox.ItemSelectedEventHandler(this.cmboHLineStyle_ComboBox_SelectedIndexChanged);
                //
                //chkShowVGridLine
                //
                this.chkShowVGridLine.BackColor = System.Drawing.Color.Transparent;
                // The vertical group starts 20 px below the last horizontal row, twice the 10 px
                // gap between rows inside a group.
                this.chkShowVGridLine.Location = new System.Drawing.Point(this.chkShowHGridLine.Left, this.lblHLineStyle.Bottom + 20);
                this.chkShowVGridLine.Name = "chkShowVGridLine";
                this.chkShowVGridLine.Size = new System.Drawing.Size(171, 22);
                this.chkShowVGridLine.TabIndex = 16;
                this.chkShowVGridLine.UseVisualStyleBackColor = false;
                this.chkShowVGridLine.NonResizableFont = true;
                this.chkShowVGridLine.CheckedChanged += new System.EventHandler(this.chkShowVGridLine_CheckedChanged);
                //
                //lblVLineClr
                //
                this.lblVLineClr.BackColor = System.Drawing.Color.Transparent;
                this.lblVLineClr.Location = new System.Drawing.Point(this.chkShowVGridLine.Left + 15, this.chkShowVGridLine.Bottom + 10);
                this.lblVLineClr.Name = "lblVLineClr";
                this.lblVLineClr.Size = new System.Drawing.Size(130, 18);
                this.lblVLineClr.TabIndex = 13;
                this.lblVLineClr.NonResizableFont = true;
                //
                //clrVLineColor
                //
                this.clrVLineColor.Color = System.Drawing.Color.White;
                this.clrVLineColor.Image = null;
                this.clrVLineColor.Location = new System.Drawing.Point(this.lblVLineClr.Right + 10, this.lblVLineClr.Top - 3);
                this.clrVLineColor.MouseOverImage = null;
                this.clrVLineColor.Name = "clrVLineColor";
                this.clrVLineColor.Size = new System.Drawing.Size(86, 23);
                this.clrVLineColor.TabIndex = 14;
                this.clrVLineColor.ColorChanged += new System.EventHandler(this.clrVLineColor_ColorChanged);
                //
                //lblVLineSize
                //
                this.lblVLineSize.BackColor = System.Drawing.Color.Transparent;
                this.lblVLineSize.Location = new System.Drawing.Point(this.lblVLineClr.Left, this.lblVLineClr.Bottom + 10);
                this.lblVLineSize.Name = "lblVLineSize";
                this.lblVLineSize.Size = new System.Drawing.Size(130, 18);
                this.lblVLineSize.TabIndex = 11;
                this.lblVLineSize.NonResizableFont = true;
                //
                //cmboVLineSize
                //
                this.cmboVLineSize.Location = new System.Drawing.Point(this.lblVLineSize.Right + 10, this.lblVLineSize.Top - 3);
                this.cmboVLineSize.Name = "cmboVLineSize";
                this.cmboVLineSize.SelectedIndex = -1;
                this.cmboVLineSize.SelectedItem = null;
                this.cmboVLineSize.Size = new System.Drawing.Size(86, 23);
                this.cmboVLineSize.TabIndex = 12;
                this.cmboVLineSize.ItemSelected += new FenvoVo.CustomControls.CustomImagesCombo.CustomImagesComboBox.ItemSelectedEventHandler(this.cmboVLineSize_ComboBox_SelectedIndexChanged);
                //
                //lblVLineStyle
                //
                this.lblVLineStyle.BackColor = System.Drawing.Color.Transparent;
                this.lblVLineStyle.Location = new System.Drawing.Point(this.lblVLineSize.Left, this.lblVLineSize.Bottom + 10);
                this.lblVLineStyle.Name = "lblVLineStyle";
                this.lblVLineStyle.Size = new System.Drawing.Size(130, 18);
                this.lblVLineStyle.TabIndex = 11;
                this.lblVLineStyle.NonResizableFont = true;
                //
                //cmboVLineStyle
                //
                this.cmboVLineStyle.Location = new System.Drawing.Point(this.lblVLineStyle.Right + 10, this.lblVLineStyle.Top - 3);
                this.cmboVLineStyle.Name = "cmboVLineStyle";
                this.cmboVLineStyle.SelectedIndex = -1;
                this.cmboVLineStyle.SelectedItem = null;
                this.cmboVLineStyle.Size = new System.Drawing.Size(86, 23);
                this.cmboVLineStyle.TabIndex = 12;
                this.cmboVLineStyle.ItemSelected += new FenvoVo.CustomControls.CustomImagesCombo.CustomImagesComboBox.ItemSelectedEventHandler(this.cmboVLineStyle_ComboBox_SelectedIndexChanged);
                //
                //lblCrossHLnClr
                //
                this.lblCrossHLnClr.BackColor = System.Drawing.Color.Transparent;
                // The crosshair row is not indented and sits 30 px below the vertical group. It
                // has no checkbox of its own, so nothing here disables it.
                this.lblCrossHLnClr.Location = new System.Drawing.Point(this.chkShowHGridLine.Left, this.lblVLineStyle.Bottom + 30);
                this.lblCrossHLnClr.Name = "lblCrossHLnClr";
                this.lblCrossHLnClr.Size = new System.Drawing.Size(145, 18);
                this.lblCrossHLnClr.TabIndex = 13;
                this.lblCrossHLnClr.NonResizableFont = true;
                //
                //clrCross
                //
                this.clrCross.Color = System.Drawing.Color.White;
                this.clrCross.Image = null;
                this.clrCross.Location = new System.Drawing.Point(this.lblCrossHLnClr.Right + 10, this.lblCrossHLnClr.Top - 3);
                this.clrCross.MouseOverImage = null;
                this.clrCross.Name = "clrCross";
                this.clrCross.Size = new System.Drawing.Size(86, 23);
                this.clrCross.TabIndex = 14;
                this.clrCross.ColorChanged += new System.EventHandler(this.clrCross_ColorChanged);
                //
                //pnlMain
                //
                //';GridLine
                this.pnlMain.Controls.Add(this.chkShowHGridLine);
                this.pnlMain.Controls.Add(this.lblHLineClr);
                this.pnlMain.Controls.Add(this.clrUpColor);
                this.pnlMain.Controls.Add(this.lblHLineSize);
                this.pnlMain.Controls.Add(this.cmboHLineSize);
                this.pnlMain.Controls.Add(this.lblHLineStyle);
                this.pnlMain.Controls.Add(this.cmboHLineStyle);
                this.pnlMain.Controls.Add(this.chkShowVGridLine);
                this.pnlMain.Controls.Add(this.lblVLineClr);
                this.pnlMain.Controls.Add(this.clrVLineColor);
                this.pnlMain.Controls.Add(this.lblVLineSize);
                this.pnlMain.Controls.Add(this.cmboVLineSize);
                this.pnlMain.Controls.Add(this.lblVLineStyle);
                this.pnlMain.Controls.Add(this.cmboVLineStyle);
                this.pnlMain.Controls.Add(this.lblCrossHLnClr);
                this.pnlMain.Controls.Add(this.clrCross);

                // Filling the control makes the panel take the size passed to the constructor.
                this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pnlMain.Location = new System.Drawing.Point(0, 0);
                // Starts unmirrored; OnRightToLeftChanged is what switches it on.
                this.pnlMain.Mirrored = false;
                this.pnlMain.TabIndex = 1;
                this.Controls.Add(this.pnlMain);
                this.pnlMain.ResumeLayout(true);
                this.pnlMain.PerformLayout();
                this.ResumeLayout(true);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #region properties

        /// <summary>
        /// Copies the current settings into the controls and sets each group's enabled state from
        /// its checkbox. It is public, but _isLoading is true only during construction, so a later
        /// call writes back the value of every control whose setter raises its change event, and
        /// raises ApplyChartPropertiesRequested each time.
        /// </summary>
        public void LoadProperties()
        {
            this.chkShowHGridLine.Checked = this._chartControlProperties.Y_Axis_Grid_ShowGrid;
            this.clrUpColor.Enabled = this.chkShowHGridLine.Checked;
            this.cmboHLineSize.Enabled = this.chkShowHGridLine.Checked;
            this.cmboHLineStyle.Enabled = this.chkShowHGridLine.Checked;
            // Labels use MarkAsDisabled, the inverse of the checkbox, rather than Enabled, so the
            // caption looks disabled while the grid is hidden.
            this.lblHLineClr.MarkAsDisabled = !this.chkShowHGridLine.Checked;
            this.lblHLineStyle.MarkAsDisabled = !this.chkShowHGridLine.Checked;
            this.lblHLineSize.MarkAsDisabled = !this.chkShowHGridLine.Checked;
            this.clrUpColor.Color = this._chartControlProperties.Y_Axis_Grid_Color;
            // The enum value is used as the list position, relying on FillCmboLineSize adding
            // images in LineThickness order; a stored value of 2 selects the third image.
            this.cmboHLineSize.SelectedIndex = (int)this._chartControlProperties.Y_Axis_Grid_Weight;
            // Same mapping for style: the enum value picks the image at that position in the order
            // FillCmboStyle added them.
            this.cmboHLineStyle.SelectedIndex = (int)this._chartControlProperties.Y_Axis_Grid_Style;

            // Vertical grid lines are stored on the X-axis properties, mirroring the
            // horizontal-to-Y pairing above.
            this.chkShowVGridLine.Checked = this._chartControlProperties.X_Axis_Grid_ShowGrid;
            this.clrVLineColor.Enabled = this.chkShowVGridLine.Checked;
            this.cmboVLineSize.Enabled = this.chkShowVGridLine.Checked;
            this.cmboVLineStyle.Enabled = this.chkShowVGridLine.Checked;
            this.lblVLineClr.MarkAsDisabled = !this.chkShowVGridLine.Checked;
            this.lblVLineStyle.MarkAsDisabled = !this.chkShowVGridLine.Checked;
            this.lblVLineSize.MarkAsDisabled = !this.chkShowVGridLine.Checked;
            this.clrVLineColor.Color = this._chartControlProperties.X_Axis_Grid_Color;
            this.clrVLineColor.Color = this._chartControlProperties.X_Axis_Grid_Color;
            this.cmboVLineSize.SelectedIndex = (int)this._chartControlProperties.X_Axis_Grid_Weight;
            this.cmboVLineStyle.SelectedIndex = (int)this._chartControlProperties.X_Axis_Grid_Style;

            // The crosshair colour has no show/hide switch in this panel, so its picker stays
            // enabled.
            this.clrCross.Color = this._chartControlProperties.CrossHair_Lines_Color;
        }
        #endregion

        #region translate
        /// <summary>
        /// Each caption comes from the translation service by text key plus numeric id. It runs
        /// after InitDesigner, because the labels and checkboxes must already exist.
        /// </summary>
        private void Translate()
        {
            this.lblHLineClr.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("HLineClrText", 43);
            this.lblHLineSize.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("lnSize", 44);
            this.lblHLineStyle.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("HLineStyle", 45);

            this.chkShowHGridLine.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("YGridLine", 42);
            this.lblVLineClr.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("lblLineClrText", 30);
            this.lblVLineSize.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("HLineSize", 31);
            this.lblVLineStyle.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("plSymbols", 32);
            this.chkShowVGridLine.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("chkshowLinesText", 33);
            this.lblCrossHLnClr.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("cls_LbldynamicLastPriceColText", 87);

        }
        #endregion

        /// <summary>
        /// Any RightToLeft change sets pnlMain.Mirrored to true, whatever the new value is.
        /// </summary>
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            this.pnlMain.Mirrored = true;
        }



        /// <summary>
        /// Adds five theme images in the order X1 to X5. List position n is cast directly to
        /// LineThickness by the size handlers and read back from it by LoadProperties, so this
        /// order must match the enum's. A failure is logged and leaves only the items added before
        /// it.
        /// </summary>
        private void FillCmboLineSize(FenvoVo.CustomControls.CustomImagesCombo.CustomImagesComboBox cmboLineSize)
        {
            try
            {
                FenvoVo.Menu.Controls.ImageCombo.ImagedComboItem item;

                item = new FenvoVo.Menu.Controls.ImageCombo.ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX1);
                cmboLineSize.AddItem(item);
                item = new FenvoVo.Menu.Controls.ImageCombo.ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX2);
                cmboLineSize.AddItem(item);
                item = new FenvoVo.Menu.Controls.ImageCombo.ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX3);
                cmboLineSize.AddItem(item);
                item = new FenvoVo.Menu.Controls.ImageCombo.ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX4);
                cmboLineSize.AddItem(item);
                item = new FenvoVo.Menu.Controls.ImageCombo.ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineSizeX5);
                cmboLineSize.AddItem(item);
            }
            catch (Exception e)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(e);
            }
        }

        /// <summary>
        /// Adds solid, dashed, dotted, dash-dot and dash-dot-dot images in that order. Positions
        /// are cast directly to LineStyle, so this order must match the enum's values. As with
        /// sizes, a failure leaves a shorter list and is only logged.
        /// </summary>
        private void FillCmboStyle(FenvoVo.CustomControls.CustomImagesCombo.CustomImagesComboBox cmboLineStyle)
        {
            try
            {
                FenvoVo.Menu.Controls.ImageCombo.ImagedComboItem item;

                item = new FenvoVo.Menu.Controls.ImageCombo.ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleSolid);
                cmboLineStyle.AddItem(item);
                item = new FenvoVo.Menu.Controls.ImageCombo.ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashed);
                cmboLineStyle.AddItem(item);
                item = new FenvoVo.Menu.Controls.ImageCombo.ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDoted);
                cmboLineStyle.AddItem(item);
                item = new FenvoVo.Menu.Controls.ImageCombo.ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDot);
                cmboLineStyle.AddItem(item);
                item = new FenvoVo.Menu.Controls.ImageCombo.ImagedComboItem(ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDotDot);
                cmboLineStyle.AddItem(item);
            }
            catch (Exception e)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(e);
            }
        }

        /// <summary>
        /// Unlike the colour and combo handlers, this one has no _isLoading check, so a
        /// CheckedChanged raised by LoadProperties writes the loaded value back unchanged. The
        /// enabling logic repeats LoadProperties and must be kept in step with it.
        /// </summary>
        private void chkShowHGridLine_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this._chartControlProperties.Y_Axis_Grid_ShowGrid = this.chkShowHGridLine.Checked;
                this.clrUpColor.Enabled = this.chkShowHGridLine.Checked;
                this.cmboHLineSize.Enabled = this.chkShowHGridLine.Checked;
                this.cmboHLineStyle.Enabled = this.chkShowHGridLine.Checked;

                this.lblHLineClr.MarkAsDisabled = !this.chkShowHGridLine.Checked;
                this.lblHLineStyle.MarkAsDisabled = !this.chkShowHGridLine.Checked;
                this.lblHLineSize.MarkAsDisabled = !this.chkShowHGridLine.Checked;
                // Raised only after the dependent controls are updated, so a subscriber sees the
                // panel in its final state.
                if (ApplyChartPropertiesRequested != null)
                    ApplyChartPropertiesRequested(false);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// clrUpColor holds the horizontal grid colour, stored as Y_Axis_Grid_Color.
        /// </summary>
        private void clrUpColor_ColorChanged(object sender, EventArgs e)
        {
            try
            {
                // Skips the assignment made by LoadProperties, so opening the panel does not count
                // as an edit.
                if (_isLoading)
                    return;

                this._chartControlProperties.Y_Axis_Grid_Color = this.clrUpColor.Color;

                if (ApplyChartPropertiesRequested != null)
                    ApplyChartPropertiesRequested(false);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void cmboHLineSize_ComboBox_SelectedIndexChanged(object sender, FenvoVo.Menu.Controls.ImageCombo.CustomImageComboItemBase e)
        {
            try
            {
                if (_isLoading)
                    return;
                // Position is cast straight to LineThickness: choosing the first image stores 0
                // and the fifth stores 4. A -1 index would be stored as-is, because a C# enum cast
                // does not check the value.
                this._chartControlProperties.Y_Axis_Grid_Weight = (LineThickness)this.cmboHLineSize.SelectedIndex;

                if (ApplyChartPropertiesRequested != null)
                    ApplyChartPropertiesRequested(false);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void cmboHLineStyle_ComboBox_SelectedIndexChanged(object sender, FenvoVo.Menu.Controls.ImageCombo.CustomImageComboItemBase e)
        {
            try
            {
                if (_isLoading)
                    return;
                // Same direct cast for style: the third image, the dotted one, stores LineStyle
                // value 2.
                this._chartControlProperties.Y_Axis_Grid_Style = (LineStyle)this.cmboHLineStyle.SelectedIndex;

                
                if (ApplyChartPropertiesRequested != null)
                    ApplyChartPropertiesRequested(false);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Vertical counterpart of the horizontal checkbox handler. It writes X_Axis_Grid_ShowGrid
        /// and likewise runs without an _isLoading check.
        /// </summary>
        private void chkShowVGridLine_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this._chartControlProperties.X_Axis_Grid_ShowGrid = this.chkShowVGridLine.Checked;
                this.clrVLineColor.Enabled = this.chkShowVGridLine.Checked;
                this.cmboVLineSize.Enabled = this.chkShowVGridLine.Checked;
                this.cmboVLineStyle.Enabled = this.chkShowVGridLine.Checked;

                this.lblVLineClr.MarkAsDisabled = !this.chkShowVGridLine.Checked;
                this.lblVLineStyle.MarkAsDisabled = !this.chkShowVGridLine.Checked;
                this.lblVLineSize.MarkAsDisabled = !this.chkShowVGridLine.Checked;
                if (ApplyChartPropertiesRequested != null)
                    ApplyChartPropertiesRequested(false);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void clrVLineColor_ColorChanged(object sender, EventArgs e)
        {
            try
            {
                if (_isLoading)
                    return;

                // The vertical grid colour is stored on the X-axis properties.
                this._chartControlProperties.X_Axis_Grid_Color = this.clrVLineColor.Color;

                if (ApplyChartPropertiesRequested != null)
                    ApplyChartPropertiesRequested(false);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void clrCross_ColorChanged(object sender, EventArgs e)
        {
            try
            {
                // Same load guard as the other pickers, so LoadProperties setting the crosshair
                // colour is not treated as an edit.
                if (_isLoading)
                    return;

                // Only the colour is edited here; the crosshair lines have no size or style
                // controls in this panel.
                this._chartControlProperties.CrossHair_Lines_Color = this.clrCross.Color;

                if (ApplyChartPropertiesRequested != null)
                    ApplyChartPropertiesRequested(false);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void cmboVLineSize_ComboBox_SelectedIndexChanged(object sender, FenvoVo.Menu.Controls.ImageCombo.CustomImageComboItemBase e)
        {
            try
            {
                if (_isLoading)
                    return;
                // Stores the list position as the X-axis weight, using the same image order as the
                // horizontal size combo.
                this._chartControlProperties.X_Axis_Grid_Weight = (LineThickness)this.cmboVLineSize.SelectedIndex;

                
                if (ApplyChartPropertiesRequested != null)
                    ApplyChartPropertiesRequested(false);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void cmboVLineStyle_ComboBox_SelectedIndexChanged(object sender, FenvoVo.Menu.Controls.ImageCombo.CustomImageComboItemBase e)
        {
            try
            {
                if (_isLoading)
                    return;
                // Stores the list position as the X-axis style; the list order comes from
                // FillCmboStyle, shared with the horizontal style combo.
                this._chartControlProperties.X_Axis_Grid_Style = (LineStyle)this.cmboVLineStyle.SelectedIndex;

                if (ApplyChartPropertiesRequested != null)
                    ApplyChartPropertiesRequested(false);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }



    }
}
