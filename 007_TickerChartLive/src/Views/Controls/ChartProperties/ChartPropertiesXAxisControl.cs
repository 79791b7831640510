/*
 * Hosts the X-axis page of the chart properties dialog, binding seven inputs (an X-axis visibility
 * checkbox, a font size spinner, two color pickers and three option checkboxes) to the properties
 * object the owner dialog exposes. The constructor builds the controls in code, applies translated
 * captions, copies the current property values into them and only then clears the loading flag.
 * Afterwards each user edit writes one property straight back to that object and raises
 * ApplyChartPropertiesRequested so a subscriber can redraw. The visibility checkbox also gates
 * whether the other inputs can be used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace TickerChartLive.Views.Controls.ChartProperties
{
    public class ChartPropertiesXAxisControl : UserControl
    {
        /// <summary>
        /// Container for designer components; disposed with this control when Dispose is called
        /// with disposing true.
        /// </summary>
        private System.ComponentModel.Container components;
        /// <summary>
        /// Signature of the apply request; every raise in this control passes false for
        /// needToUpdateChartData.
        /// </summary>
        public delegate void ApplyChartPropertiesRequestedParameters(bool needToUpdateChartData);
        /// <summary>
        /// Backing delegate for ApplyChartPropertiesRequested; stays null until a handler
        /// subscribes, which is why each raise checks it first.
        /// </summary>
        private ApplyChartPropertiesRequestedParameters ApplyChartPropertiesRequestedEvent = null;
        private TickerChartLive.Views.Dialogs.ChartProperties.ChartPropertiesDialog ownerDialog = default(TickerChartLive.Views.Dialogs.ChartProperties.ChartPropertiesDialog);
        /// <summary>
        /// True while the constructor fills the inputs from the properties object; the font size
        /// and color handlers return early while it is set, so loading values does not write them
        /// back or raise an apply request.
        /// </summary>
        private bool isLoading = false;
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if ((components != null))
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                // In the finally block, so the base control is released even if disposing the
                // components throws.
                base.Dispose(disposing);
            }
        }
        /// <summary>
        /// Explicit accessors combine or remove handlers on the backing delegate; removing a
        /// handler that was never added leaves the delegate unchanged.
        /// </summary>
        public event ApplyChartPropertiesRequestedParameters ApplyChartPropertiesRequested
        {
            add
            {
                ApplyChartPropertiesRequestedEvent = (ApplyChartPropertiesRequestedParameters)System.Delegate.Combine(ApplyChartPropertiesRequestedEvent, value);
            }
            remove
            {
                ApplyChartPropertiesRequestedEvent = (ApplyChartPropertiesRequestedParameters)System.Delegate.Remove(ApplyChartPropertiesRequestedEvent, value);
            }
        }

        /// <summary>
        /// Read through the owner on every access rather than cached, so edits always go to
        /// whatever properties object the dialog holds at that moment; ownerDialog must be set
        /// before any input reads or writes it.
        /// </summary>
        private TickerChartLive_Properties.clsChartControlProperties currentObject
        {
            get { return ownerDialog.ChartControlProperties; }
        }

        /// <summary>
        /// Order matters: the owner must be stored before LoadProperties reads currentObject, and
        /// InitDesigner must run before Translate and LoadProperties because both touch the
        /// controls it creates. The size passed in replaces the 627x431 default set by
        /// InitializeComponent.
        /// </summary>
        public ChartPropertiesXAxisControl(TickerChartLive.Views.Dialogs.ChartProperties.ChartPropertiesDialog owner, Size size)
        {
            isLoading = true;
            ownerDialog = owner;
            isLoading = true;
            InitializeComponent();
            this.Size = size;
            this.BackColor = Color.Transparent;
            InitDesigner();
            Translate();
            LoadProperties();
            isLoading = false;

            // Assigned after InitDesigner, so pnlContainer already exists if this raises
            // OnRightToLeftChanged, which dereferences it.
            this.RightToLeft = ownerDialog.RightToLeft;
        }

        internal ChartControl4.cntrl_PanleEx pnlContainer;
        internal FenvoVo.CustomControls.CustomCheckBox chkShowXAxis;
        internal FenvoVo.CustomControls.CustomLabel lblFontSize;
        internal FenvoVo.CustomControls.CustomNumericUpDown numFontSize;
        internal FenvoVo.CustomControls.CustomLabel lblBackgroundColor;
        internal FenvoVo.CustomControls.CustomColorPicker clrBackgroundColor;
        internal FenvoVo.CustomControls.CustomLabel lblFontColor;
        internal FenvoVo.CustomControls.CustomColorPicker clrFontColor;
        internal FenvoVo.CustomControls.CustomCheckBox chkShowDate;
        internal FenvoVo.CustomControls.CustomCheckBox chkShowDoubleXAxis;
        internal FenvoVo.CustomControls.CustomCheckBox chkShowInLastArea;
        /// <summary>
        /// Sets only the form-level scaling, name and default size; the child controls are built
        /// separately in InitDesigner.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ChartPropertiesXAxisControl";
            this.Size = new Size(627, 431);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Positions are chained: each control is placed from the Left, Right or Bottom of one
        /// created before it, so a control's Location and Size must be set before the next one
        /// reads them. Captions assigned here are later replaced by Translate.
        /// </summary>
        private void InitDesigner()
        {
            this.pnlContainer = new ChartControl4.cntrl_PanleEx();
            this.chkShowXAxis = new FenvoVo.CustomControls.CustomCheckBox();
            chkShowXAxis.NonResizableFont = true;
            this.lblFontSize = new FenvoVo.CustomControls.CustomLabel();
            lblFontSize.NonResizableFont = true;
            this.numFontSize = new FenvoVo.CustomControls.CustomNumericUpDown();
            this.lblBackgroundColor = new FenvoVo.CustomControls.CustomLabel();
            lblBackgroundColor.NonResizableFont = true;
            this.clrBackgroundColor = new FenvoVo.CustomControls.CustomColorPicker();
            this.lblFontColor = new FenvoVo.CustomControls.CustomLabel();
            lblFontColor.NonResizableFont = true;
            this.clrFontColor = new FenvoVo.CustomControls.CustomColorPicker();
            this.chkShowDate = new FenvoVo.CustomControls.CustomCheckBox();
            chkShowDate.NonResizableFont = true;
            this.chkShowDoubleXAxis = new FenvoVo.CustomControls.CustomCheckBox();
            chkShowDoubleXAxis.NonResizableFont = true;
            this.chkShowInLastArea = new FenvoVo.CustomControls.CustomCheckBox();
            chkShowInLastArea.NonResizableFont = true;
            this.pnlContainer.SuspendLayout();
            this.SuspendLayout();
            //
            //chkShowXAxis
            //
            this.chkShowXAxis.BackColor = System.Drawing.Color.Transparent;
            this.chkShowXAxis.Location = new System.Drawing.Point(10, 10);
            this.chkShowXAxis.Name = "chkShowXAxis";
            this.chkShowXAxis.Size = new System.Drawing.Size(300, 22);
            this.chkShowXAxis.TabIndex = 16;
            this.chkShowXAxis.Text = "Show X Axis";
            this.chkShowXAxis.UseVisualStyleBackColor = false;
            this.chkShowXAxis.CheckedChanged += new System.EventHandler(this.chkShowXAxis_CheckedChanged);
            //
            //lblFontSize
            //
            this.lblFontSize.AutoSize = false;
            this.lblFontSize.BackColor = System.Drawing.Color.Transparent;
            // chkShowXAxis at (10,10) with height 22 has Bottom 32, so this label lands at
            // (25,42), indented 15 under the checkbox.
            this.lblFontSize.Location = new System.Drawing.Point(chkShowXAxis.Left + 15, chkShowXAxis.Bottom + 10);
            this.lblFontSize.Name = "lblFontSize";
            this.lblFontSize.Size = new System.Drawing.Size(130, 18);
            this.lblFontSize.TabIndex = 11;
            //
            //numFontSize
            //
            this.numFontSize.BackColor = System.Drawing.Color.Transparent;
            // Beside its label: 25 + 130 + 10 gives x 165, and 42 - 3 gives y 39, raising the
            // spinner slightly to line up with the 18-high label.
            this.numFontSize.Location = new System.Drawing.Point(lblFontSize.Right + 10, lblFontSize.Top - 3);
            // The decimal(int[]) form takes low, mid and high 32-bit parts plus a flags word, so
            // this is 40; the two below are 8, making the range 8 to 40 with a default of 8.
            this.numFontSize.MaxValue = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numFontSize.MinValue = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numFontSize.Name = "numFontSize";
            this.numFontSize.NumValue = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numFontSize.Size = new System.Drawing.Size(86, 23);
            this.numFontSize.TabIndex = 17;
            this.numFontSize.ValueChanged += new System.EventHandler(this.numFontSize_ValueChanged);
            //
            //lblBackgroundColor
            //
            this.lblBackgroundColor.AutoSize = false;
            this.lblBackgroundColor.BackColor = System.Drawing.Color.Transparent;
            // Ten pixels below the font size label: 42 + 18 + 10 gives (25,70); its picker then
            // sits at (165,67).
            this.lblBackgroundColor.Location = new System.Drawing.Point(lblFontSize.Left, lblFontSize.Bottom + 10);
            this.lblBackgroundColor.Name = "lblBackgroundColor";
            this.lblBackgroundColor.Size = new System.Drawing.Size(130, 18);
            this.lblBackgroundColor.TabIndex = 13;
            this.lblBackgroundColor.Text = "Background color";
            //
            //clrBackgroundColor
            //
            this.clrBackgroundColor.Color = System.Drawing.Color.White;
            this.clrBackgroundColor.Image = null;
            this.clrBackgroundColor.Location = new System.Drawing.Point(lblBackgroundColor.Right + 10, lblBackgroundColor.Top - 3);
            this.clrBackgroundColor.MouseOverImage = null;
            this.clrBackgroundColor.Name = "clrBackgroundColor";
            this.clrBackgroundColor.Size = new System.Drawing.Size(86, 23);
            this.clrBackgroundColor.TabIndex = 14;
            this.clrBackgroundColor.ColorChanged += new System.EventHandler(this.clrBackgroundColor_ColorChanged);
            //
            //lblFontColor
            //
            this.lblFontColor.AutoSize = false;
            this.lblFontColor.BackColor = System.Drawing.Color.Transparent;
            // Continues the column: 70 + 18 + 10 gives (25,98), and the picker below it at
            // (165,95) has Bottom 118.
            this.lblFontColor.Location = new System.Drawing.Point(lblBackgroundColor.Left, lblBackgroundColor.Bottom + 10);
            this.lblFontColor.Name = "lblFontColor";
            this.lblFontColor.Size = new System.Drawing.Size(130, 18);
            this.lblFontColor.TabIndex = 13;
            this.lblFontColor.Text = "Font color";
            //
            //clrFontColor
            //
            this.clrFontColor.Color = System.Drawing.Color.White;
            this.clrFontColor.Image = null;
            this.clrFontColor.Location = new System.Drawing.Point(lblFontColor.Right + 10, lblFontColor.Top - 3);
            this.clrFontColor.MouseOverImage = null;
            this.clrFontColor.Name = "clrFontColor";
            this.clrFontColor.Size = new System.Drawing.Size(86, 23);
            this.clrFontColor.TabIndex = 14;
            this.clrFontColor.ColorChanged += new System.EventHandler(this.clrFontColor_ColorChanged);
            //
            //chkShowDate
            //
            this.chkShowDate.AutoSize = true;
            this.chkShowDate.BackColor = System.Drawing.Color.Transparent;
            // A wider 20-pixel gap below the color picker separates the option checkboxes: 118 +
            // 20 gives (25,138).
            this.chkShowDate.Location = new System.Drawing.Point(lblFontColor.Left, clrFontColor.Bottom + 20);
            this.chkShowDate.Name = "chkShowDate";
            this.chkShowDate.Size = new System.Drawing.Size(92, 22);
            this.chkShowDate.TabIndex = 16;
            this.chkShowDate.Text = "Show Date";
            this.chkShowDate.UseVisualStyleBackColor = false;
            this.chkShowDate.CheckedChanged += new System.EventHandler(this.chkShowDate_CheckedChanged);
            //
            //chkShowDoubleXAxis
            //
            this.chkShowDoubleXAxis.BackColor = System.Drawing.Color.Transparent;
            // With the 92x22 size set above, chkShowDate's Bottom is 160, giving (25,180) here,
            // and the next checkbox follows at (25,222).
            this.chkShowDoubleXAxis.Location = new System.Drawing.Point(chkShowDate.Left, chkShowDate.Bottom + 20);
            this.chkShowDoubleXAxis.Name = "chkShowDoubleXAxis";
            this.chkShowDoubleXAxis.Size = new System.Drawing.Size(300, 22);
            this.chkShowDoubleXAxis.TabIndex = 16;
            this.chkShowDoubleXAxis.Text = "Show Double X Axis";
            this.chkShowDoubleXAxis.UseVisualStyleBackColor = false;
            this.chkShowDoubleXAxis.CheckedChanged += new System.EventHandler(this.chkShowDoubleXAxis_CheckedChanged);
            //
            //chkShowInLastArea
            //
            this.chkShowInLastArea.BackColor = System.Drawing.Color.Transparent;
            this.chkShowInLastArea.Location = new System.Drawing.Point(chkShowDoubleXAxis.Left, chkShowDoubleXAxis.Bottom + 20);
            this.chkShowInLastArea.Name = "chkShowInLastArea";
            this.chkShowInLastArea.Size = new System.Drawing.Size(350, 22);
            this.chkShowInLastArea.TabIndex = 16;
            this.chkShowInLastArea.Text = "Show in last Area";
            this.chkShowInLastArea.UseVisualStyleBackColor = false;
            this.chkShowInLastArea.CheckedChanged += new System.EventHandler(this.chkShowInLastArea_CheckedChanged);
            //
            //cntrl_PanleEx
            //
            this.pnlContainer.Controls.Add(this.chkShowXAxis);
            this.pnlContainer.Controls.Add(this.lblFontSize);
            this.pnlContainer.Controls.Add(this.numFontSize);
            this.pnlContainer.Controls.Add(this.lblBackgroundColor);
            this.pnlContainer.Controls.Add(this.clrBackgroundColor);
            this.pnlContainer.Controls.Add(this.lblFontColor);
            this.pnlContainer.Controls.Add(this.clrFontColor);
            this.pnlContainer.Controls.Add(this.chkShowDate);
            this.pnlContainer.Controls.Add(this.chkShowDoubleXAxis);
            this.pnlContainer.Controls.Add(this.chkShowInLastArea);
            // The panel fills this control, so the size passed to the constructor sets the visible
            // area.
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlContainer.Mirrored = false;
            this.pnlContainer.TabIndex = 1;
            this.Controls.Add(this.pnlContainer);
            this.pnlContainer.ResumeLayout(true);
            this.pnlContainer.PerformLayout();
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Copies each stored property into its input. chkShowXAxis and the three option checkboxes
        /// are assigned here while their handlers have no loading guard, so any change event raised
        /// by these assignments writes the value just read back to the same property.
        /// </summary>
        public void LoadProperties()
        {
            chkShowXAxis.Checked = currentObject.Chart_Options_Show_X_Axis;
            // The stored font size is converted to decimal for the spinner; the handler converts
            // the spinner value back with Convert.ToSingle.
            numFontSize.NumValue = Convert.ToDecimal(currentObject.X_Axis_Area_FontSize);
            clrBackgroundColor.Color = currentObject.X_Axis_Area_Background;
            clrFontColor.Color = currentObject.X_Axis_Area_Foreground;
            chkShowDate.Checked = currentObject.X_Axis_Options_ShowLabels;
            chkShowDoubleXAxis.Checked = currentObject.X_Axis_Options_ShowTwo_X_Axes;
            chkShowInLastArea.Checked = currentObject.X_Axis_Options_Show_X_Axis_InLastArea;
            // Run explicitly so the enabled state matches the loaded visibility, even when
            // assigning Checked raises no change event because the value did not change.
            CheckShowChange();
        }

        /// <summary>
        /// When the X axis is hidden, the six dependent inputs are disabled and their three labels
        /// marked disabled; chkShowXAxis itself stays enabled so the axis can be turned back on.
        /// The stored values of the dependent properties are left as they are.
        /// </summary>
        private void CheckShowChange()
        {
            chkShowDate.Enabled = chkShowXAxis.Checked;
            chkShowDoubleXAxis.Enabled = chkShowXAxis.Checked;
            chkShowInLastArea.Enabled = chkShowXAxis.Checked;
            clrBackgroundColor.Enabled = chkShowXAxis.Checked;
            clrFontColor.Enabled = chkShowXAxis.Checked;
            numFontSize.Enabled = chkShowXAxis.Checked;
            lblBackgroundColor.MarkAsDisabled = !chkShowXAxis.Checked;
            lblFontColor.MarkAsDisabled = !chkShowXAxis.Checked;
            lblFontSize.MarkAsDisabled = !chkShowXAxis.Checked;
        }

        /// <summary>
        /// Each caption comes from the translation service by key and number, replacing the English
        /// text set in InitDesigner; lblFontSize gets a caption only here.
        /// </summary>
        public void Translate()
        {
            this.chkShowXAxis.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Show_X_Axis", 18);
            this.lblFontSize.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Main_Area_Font_Size", 25);
            this.lblBackgroundColor.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Background_color", 26);
            this.lblFontColor.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Font_color", 27);
            this.chkShowDate.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Show_Date", 110);
            this.chkShowDoubleXAxis.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Show_Double_X_Axis", 34);
            this.chkShowInLastArea.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Show_in_last_Area", 35);
        }

        /// <summary>
        /// Mirrors the container panel whenever the RightToLeft value changes, after the base class
        /// has handled the change.
        /// </summary>
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            this.pnlContainer.Mirrored = true;
        }

        /// <summary>
        /// Stores the new visibility, refreshes the dependent inputs, then asks subscribers to
        /// apply it; any exception from these steps, including one thrown by a subscriber, is
        /// caught and logged.
        /// </summary>
        private void chkShowXAxis_CheckedChanged(object sender, EventArgs e)
        {

            try
            {
                currentObject.Chart_Options_Show_X_Axis = chkShowXAxis.Checked;
                CheckShowChange();
                if (ApplyChartPropertiesRequestedEvent != null)
                    ApplyChartPropertiesRequestedEvent.Invoke(false);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Skipped while loading; otherwise stores the spinner value as a single-precision size.
        /// Unlike the other handlers it has no try/catch, so an exception here is not logged by
        /// this handler.
        /// </summary>
        private void numFontSize_ValueChanged(object sender, EventArgs e)
        {
            if (isLoading) return;
            currentObject.X_Axis_Area_FontSize = Convert.ToSingle(numFontSize.NumValue);
            if (ApplyChartPropertiesRequestedEvent != null)
                ApplyChartPropertiesRequestedEvent.Invoke(false);
        }

        /// <summary>
        /// Writes the picked background color only after loading has finished, then raises the
        /// apply request; failures are logged rather than rethrown.
        /// </summary>
        private void clrBackgroundColor_ColorChanged(object sender, EventArgs e)
        {
            try
            {
                if (!isLoading)
                {
                    currentObject.X_Axis_Area_Background = clrBackgroundColor.Color;
                    if (ApplyChartPropertiesRequestedEvent != null)
                        ApplyChartPropertiesRequestedEvent.Invoke(false);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Same pattern as the background color: ignored while loading, otherwise stored as the
        /// X-axis foreground color and followed by an apply request.
        /// </summary>
        private void clrFontColor_ColorChanged(object sender, EventArgs e)
        {

            try
            {
                if (!isLoading)
                {
                    currentObject.X_Axis_Area_Foreground = clrFontColor.Color;
                    if (ApplyChartPropertiesRequestedEvent != null)
                        ApplyChartPropertiesRequestedEvent.Invoke(false);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Stores the date-label option and requests an apply; exceptions, including those from
        /// subscribers, are logged.
        /// </summary>
        private void chkShowDate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                currentObject.X_Axis_Options_ShowLabels = chkShowDate.Checked;
                if (ApplyChartPropertiesRequestedEvent != null)
                    ApplyChartPropertiesRequestedEvent.Invoke(false);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

        }

        /// <summary>
        /// Stores the two-axes option and requests an apply, logging any exception.
        /// </summary>
        private void chkShowDoubleXAxis_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                currentObject.X_Axis_Options_ShowTwo_X_Axes = chkShowDoubleXAxis.Checked;
                if (ApplyChartPropertiesRequestedEvent != null)
                    ApplyChartPropertiesRequestedEvent.Invoke(false);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

        }

        /// <summary>
        /// Stores the last-area option and requests an apply, logging any exception.
        /// </summary>
        private void chkShowInLastArea_CheckedChanged(object sender, EventArgs e)
        {

            try
            {
                currentObject.X_Axis_Options_Show_X_Axis_InLastArea = chkShowInLastArea.Checked;
                if (ApplyChartPropertiesRequestedEvent != null)
                    ApplyChartPropertiesRequestedEvent.Invoke(false);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
    }
}
