using System;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using Common;

using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dailogs.TechnicalStrategy
{
    public abstract class AddIndicatorBaseDialog : CustomDialogBox
    {
        #region private properties

        internal CustomLabel lblIndicator;
        internal CustomComboBox cmboIndicators;
        internal CustomLabel lblSeries;
        internal CustomComboBox cmboSeries;
        internal CustomLabel lblTop;
        internal CustomGroupBox grpParameters;
        internal CustomLabel lblSource;
        internal CustomTextBox txtSource;
        internal CustomButton btnEditSource;
        internal CustomLabel lblValue;
        internal CustomComboBox cmboValue;
        internal CustomLabel lbldelay;
        internal CustomNumericUpDown cmboDelay;
        internal CustomLabel lblSec;
        internal CustomLabel lblSecRange;
        internal CustomButton btnCancel;
        internal CustomButton btnOK;
        private System.ComponentModel.IContainer components;

        #endregion

        protected abstract string GetTitleText();
        protected abstract bool IgnoreCandleDelay();
        protected abstract void LoadIndicators();
        protected abstract int GetMaxCandleDelay();
        protected abstract void InitGrpParameters();
        protected abstract int HandleSeriesControlsLocation(int y);
        protected abstract int HandleSourceControlsLocation(int y);
        protected abstract void HandleSeriesAndSourceParameters();
        protected abstract void cmboIndicators_SelectedIndexChanged(object sender, EventArgs e);
        protected abstract void btnEditSource_Click(object sender, System.EventArgs e);
        protected abstract void AddExtraControls();

        protected AddIndicatorBaseDialog()
        {
            InitializeComponent();
            InitDesigner();
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            AddExtraControls();
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();
        }

        private void InitDesigner()
        {
            this.lblIndicator = new CustomLabel();
            this.cmboIndicators = new CustomComboBox(null);
            this.lblSeries = new CustomLabel();
            this.cmboSeries = new CustomComboBox(null);
            this.lblTop = new CustomLabel();
            this.grpParameters = new CustomGroupBox();
            this.lblSource = new CustomLabel();
            this.txtSource = new CustomTextBox();
            this.btnEditSource = new CustomButton();

            this.lblValue = new CustomLabel();
            this.cmboValue = new CustomComboBox(null);
            this.lbldelay = new CustomLabel();
            this.cmboDelay = new CustomNumericUpDown();
            this.lblSec = new CustomLabel();
            this.lblSecRange = new CustomLabel();

            this.btnCancel = new CustomButton();
            this.btnOK = new CustomButton();
            SuspendLayout();

            //
            // lblIndicator
            //
            lblIndicator.AutoSize = false;
            lblIndicator.BackColor = Color.Transparent;
            lblIndicator.Location = new System.Drawing.Point(15, 50);
            lblIndicator.Name = @"lblIndicator";
            lblIndicator.Size = new System.Drawing.Size(100, 18);
            lblIndicator.Text = @"lblIndicator";
            lblIndicator.NonResizableFont = true;
            lblIndicator.TabStop = false;

            //
            // cmboIndicators
            //
            cmboIndicators.BackColor = Color.Transparent;
            cmboIndicators.Location = new System.Drawing.Point(125, 45);
            cmboIndicators.Name = @"cmboIndicators";
            cmboIndicators.SelectedIndex = -1;
            cmboIndicators.SelectedItem = null;
            cmboIndicators.Size = new System.Drawing.Size(324, 26);
            cmboIndicators.TabIndex = 0;
            cmboIndicators.NonResizableFont = true;
            cmboIndicators.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cmboIndicators.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.cmboIndicators_SelectedIndexChanged);

            //
            // lblSeries
            //
            lblSeries.AutoSize = false;
            lblSeries.BackColor = Color.Transparent;
            lblSeries.Name = @"lblSeries";
            lblSeries.Size = new System.Drawing.Size(100, 18);
            lblSeries.Location = new System.Drawing.Point(15, 90);
            lblSeries.Text = @"lblSeries";
            lblSeries.NonResizableFont = true;
            lblSeries.TabStop = false;

            //
            // cmboSeries
            //
            cmboSeries.BackColor = Color.Transparent;
            cmboSeries.Name = @"cmboSeries";
            cmboSeries.SelectedIndex = -1;
            cmboSeries.SelectedItem = null;
            cmboSeries.Size = new System.Drawing.Size(324, 26);
            cmboSeries.Location = new System.Drawing.Point(125, 85);
            cmboSeries.TabIndex = 0;
            cmboSeries.NonResizableFont = true;
            cmboSeries.RightToLeft = System.Windows.Forms.RightToLeft.No;

            //
            // lblTop
            //
            lblTop.AutoSize = false;
            lblTop.BackColor = Color.Transparent;
            lblTop.Name = @"lblTop";
            lblTop.Size = new System.Drawing.Size(100, 18);
            lblTop.Location = new System.Drawing.Point(15, 130);
            lblTop.Text = @"lblTop";
            lblTop.NonResizableFont = true;
            lblTop.TabStop = false;

            //
            // grpComputations
            //
            grpParameters.BackColor = System.Drawing.Color.Transparent;
            grpParameters.Name = "grpComputations";
            grpParameters.BackColor = System.Drawing.Color.Transparent;
            grpParameters.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            grpParameters.Size = new System.Drawing.Size(324, 100);
            grpParameters.Location = new System.Drawing.Point(125, 125);
            grpParameters.TabIndex = 1;

            //
            // lblSource
            //
            lblSource.AutoSize = false;
            lblSource.BackColor = Color.Transparent;
            lblSource.Name = "lblSource";
            lblSource.Size = new System.Drawing.Size(100, 18);
            lblSource.Location = new System.Drawing.Point(15, 240);
            lblSource.Text = "lblSource";
            lblSource.NonResizableFont = true;
            lblSource.TabStop = false;

            //
            // txtSource
            //
            txtSource.BackColor = Color.Transparent;
            txtSource.Name = "txtSource";
            txtSource.Size = new System.Drawing.Size(210, 26);
            txtSource.Location = new System.Drawing.Point(125, 238);
            txtSource.TabStop = false;
            txtSource.HideSelection = true;
            txtSource.SelectedText = "";
            txtSource.SelectionLength = 0;
            txtSource.SelectionStart = 0;
            txtSource.NonResizableFont = true;
            txtSource.RightToLeft = System.Windows.Forms.RightToLeft.No;
            txtSource.Readonly = true;

            //
            // btnEditSource
            //
            this.btnEditSource.Name = "btnEditSource";
            this.btnEditSource.Size = new System.Drawing.Size(90, 22);
            this.btnEditSource.Location = new System.Drawing.Point(345, 240);
            this.btnEditSource.TabStop = false;
            this.btnEditSource.NonResizableFont = true;
            this.btnEditSource.Click += new System.EventHandler(this.btnEditSource_Click);

            //
            // lblValue
            //
            this.lblValue.Text = "lblValue";
            this.lblValue.AutoSize = false;
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(160, 21);
            this.lblValue.Location = new System.Drawing.Point(15, 280);
            this.lblValue.TabStop = false;
            this.lblValue.NonResizableFont = true;

            //
            // cmboValue
            //
            cmboValue.BackColor = Color.Transparent;
            cmboValue.Name = @"cmboValue";
            cmboValue.SelectedIndex = -1;
            cmboValue.SelectedItem = null;
            cmboValue.Size = new System.Drawing.Size(160, 26);
            cmboValue.Location = new System.Drawing.Point(175, 275);
            cmboValue.NonResizableFont = true;
            cmboValue.TabIndex = 2;
            cmboValue.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.cmboValue_ComboBox_SelectedIndexChanged);

            //
            // lblSec
            //
            this.lblSec.Text = "lblValue";
            this.lblSec.AutoSize = true;
            this.lblSec.Name = "lblSec";
            this.lblSec.Size = new System.Drawing.Size(110, 21);
            this.lblSec.Location = new System.Drawing.Point(350, 280);
            this.lblSec.TabStop = false;
            this.lblSec.NonResizableFont = true;

            //
            // lbldelay
            //
            this.lbldelay.Text = "lblDelay";
            this.lbldelay.AutoSize = true;
            this.lbldelay.Name = "lbldelay";
            this.lbldelay.Size = new System.Drawing.Size(40, 21);
            this.lbldelay.Location = new System.Drawing.Point(175, 280);
            this.lbldelay.TabStop = false;
            this.lbldelay.NonResizableFont = true;
            lbldelay.Visible = false;
            this.lbldelay.TextAlign = ContentAlignment.MiddleCenter;


            //
            // cmboDelay
            //
            cmboDelay.BackColor = Color.Transparent;
            cmboDelay.Name = @"cmboDelay";
            if (GlobalFlags.IsArabic)
            {
                cmboDelay.Location = new System.Drawing.Point(210, 251);
                cmboDelay.Size = new System.Drawing.Size(55, 24);
            }
            else
            {
                cmboDelay.Location = new System.Drawing.Point(225, 251);
                cmboDelay.Size = new System.Drawing.Size(45, 24);
            }
            cmboDelay.TabIndex = 16;
            cmboDelay.DecimalPlaces = 0;
            cmboDelay.Visible = false;

            //
            // lblSecRange
            //
            this.lblSecRange.Text = "lblSecRange";
            this.lblSecRange.AutoSize = false;
            this.lblSecRange.Name = "lblSecRange";
            this.lblSecRange.Size = new System.Drawing.Size(120, 21);
            this.lblSecRange.Location = new System.Drawing.Point(275, 280);
            this.lblSecRange.TabStop = false;
            this.lblSecRange.NonResizableFont = true;
            lblSecRange.Visible = false;

            //
            // btnCancel
            //
            btnCancel.Text = "Cancel";
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 22);
            btnCancel.Location = new System.Drawing.Point(this.Width - 16 - btnCancel.Width, 355);
            btnCancel.TabIndex = 4;
            btnCancel.NonResizableFont = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);

            //
            // btnOK
            //
            btnOK.Text = "OK";
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 22);
            btnOK.Location = new System.Drawing.Point(btnCancel.Left - 10 - btnOK.Width, 355);
            btnOK.TabIndex = 3;
            btnOK.NonResizableFont = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);

            //
            // AddIndicatorBaseDialog
            //
            Controls.Add(lblIndicator);
            Controls.Add(cmboIndicators);
            Controls.Add(lblSeries);
            Controls.Add(cmboSeries);
            Controls.Add(lblTop);
            Controls.Add(grpParameters);
            Controls.Add(lblSource);
            Controls.Add(txtSource);
            Controls.Add(btnEditSource);
            Controls.Add(lblValue);
            Controls.Add(cmboValue);
            Controls.Add(lbldelay);
            Controls.Add(cmboDelay);
            Controls.Add(lblSecRange);
            Controls.Add(lblSec);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Load += this.frm_AddTechnicalIndicator_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;
            RightToLeft = RightToLeft.Yes;
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;
            Control[] controls = new Control[Controls.Count];
            Controls.CopyTo(controls, 0);
            ControlMirroringUtils.MirrorControls(controls, false, false);
        }

        private void SetControlsText()
        {
            TitleText = GetTitleText();
            lblIndicator.Text = TcTextTranslation.ArabizingFormText("lblIndicator", (int)LanguageResourcesEnums.ID.LID_INDICATOR);
            lblSeries.Text = TcTextTranslation.ArabizingFormText("lblSeries", (int)LanguageResourcesEnums.ID.LID_SERIES);
            lblTop.Text = TcTextTranslation.ArabizingFormText("lblTop", (int)LanguageResourcesEnums.ID.LID_TOP);
            lblSource.Text = TcTextTranslation.ArabizingFormText("lblSource", (int)LanguageResourcesEnums.ID.LID_SOURCE);
            btnEditSource.Text = TcTextTranslation.ArabizingFormText("btnEditSource", (int)LanguageResourcesEnums.ID.LID_EDIT);
            lblValue.Text = TcTextTranslation.ArabizingFormText("lblValue", (int)LanguageResourcesEnums.ID.LID_CANDLE_VALUE);
            lbldelay.Text = TcTextTranslation.ArabizingFormText("lblDelay", (int)LanguageResourcesEnums.ID.LID_DELAY_FOR);
            lblSecRange.Text = "";
            lblSec.Text = TcTextTranslation.ArabizingFormText("lblSecRange", (int)LanguageResourcesEnums.ID.LID_RANGE);
            btnOK.Text = TcTextTranslation.ArabizingFormText("btnOK", (int)LanguageResourcesEnums.ID.LID_OK);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("btnCancel", (int)LanguageResourcesEnums.ID.LID_CANCEL);
        }

        private void LoadCandlesCmbo()
        {
            this.cmboValue.Items.Add(new ExtendedComboBoxItem("Open Price", TcTextTranslation.ArabizingFormText("cmboValue", (int)LanguageResourcesEnums.ID.LID_OPENING)));
            this.cmboValue.Items.Add(new ExtendedComboBoxItem("Close Price", TcTextTranslation.ArabizingFormText("cmboValue", (int)LanguageResourcesEnums.ID.LID_CLOSING)));
            this.cmboValue.Items.Add(new ExtendedComboBoxItem("High Price", TcTextTranslation.ArabizingFormText("cmboValue", (int)LanguageResourcesEnums.ID.LID_HIGH)));
            for (int i = 3; i < 10; i++)
                this.cmboValue.Items.Add(new ExtendedComboBoxItem(i.ToString() ?? "", string.Format(TcTextTranslation.ArabizingFormText("cmboValue", (int)LanguageResourcesEnums.ID.LID_LOW_CLOSE_N_PRICE), (i).ToString() ?? "")));
            this.cmboValue.Items.Add(new ExtendedComboBoxItem("", TcTextTranslation.ArabizingFormText("cmboValue", (int)LanguageResourcesEnums.ID.LID_CUSTOM)));

            if (this.cmboValue.Items.Count > 0)
                this.cmboValue.SelectedIndexWithoutEvetns = 0;
        }

        private void frm_AddTechnicalIndicator_Load(object sender, EventArgs e)
        {
            LoadCandlesCmbo();
            LoadIndicators();
        }

        private void cmboValue_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int LastIndex = cmboValue.Items.Count - 1;
            if (cmboValue.SelectedIndex == LastIndex)
            {
                lbldelay.Visible = true;
                cmboDelay.Visible = true;
                lblSecRange.Visible = true;
            }
            else
            {
                lbldelay.Visible = false;
                cmboDelay.Visible = false;
                lblSecRange.Visible = false;
            }
            if (IgnoreCandleDelay())
            {
                lblValue.Visible = false;
                cmboValue.Visible = false;
                lbldelay.Visible = false;
                cmboDelay.Visible = false;
                lblSecRange.Visible = false;
                lblSec.Visible = false;
            }
        }

        protected void UpdateSeriesSettings()
        {
            try
            {
                DrawingUtils.beginUpdate(this);

                cmboDelay.MinValue = 10;
                cmboDelay.MaxValue = GetMaxCandleDelay();


                lblSecRange.Text = string.Format(TcTextTranslation.ArabizingFormText("lblSecRange", (int)LanguageResourcesEnums.ID.LID_TIME_NOTE), 10, GetMaxCandleDelay());
                InitGrpParameters();
                UpdateControlsVisibility();
                UpdateControlsLocation();
            }
            finally
            {
                DrawingUtils.endUpdate(this);
            }
        }

        private void UpdateControlsVisibility()
        {
            lblSeries.Visible = true;
            cmboSeries.Visible = true;
            lblSource.Visible = true;
            txtSource.Visible = true;
            btnEditSource.Visible = true;
            lblValue.Visible = true;
            cmboValue.Visible = true;
            lbldelay.Visible = false;
            cmboDelay.Visible = false;
            lblSecRange.Visible = false;
            lblSec.Visible = true;

            this.cmboValue_ComboBox_SelectedIndexChanged(null, null);

            HandleSeriesAndSourceParameters();
            grpParameters.Visible = grpParameters.Controls.Count != 0;
            lblTop.Visible = grpParameters.Visible;
        }

        private void UpdateControlsLocation()
        {
            var y = 90;

            y = HandleSeriesControlsLocation(y);

            if (lblTop.Visible)
            {
                lblTop.Top = y;
                grpParameters.Top = y - 5;

                y = grpParameters.Location.Y + grpParameters.Height + 15;
            }

            y = HandleSourceControlsLocation(y);

            if (lblValue.Visible)
            {
                lblValue.Top = y;
                cmboValue.Top = y - 4;
                lblSec.Top = y;

                y += 40;

                lbldelay.Top = y - 2;
                cmboDelay.Top = y - 2;
                lblSecRange.Top = y;
            }
        }

        protected void AddNewParameter(int y, string name, string maxValue, string minValue, string value, bool isDouble)
        {
            var rowDis = 10;
            var colDis = 10;

            CustomLabel lblParam = new CustomLabel();
            lblParam.Text = name;
            lblParam.RightToLeft = RightToLeft.No;
            lblParam.Location = new System.Drawing.Point(colDis, y + 4);
            lblParam.NonResizableFont = true;
            lblParam.Size = new Size(92, 17);
            lblParam.AutoSize = false;
            grpParameters.Controls.Add(lblParam);

            colDis = lblParam.Location.X + lblParam.Width + rowDis;

            CustomNumericUpDown txtParam = new CustomNumericUpDown();
            txtParam.Size = new System.Drawing.Size(160, 24);
            txtParam.Location = new System.Drawing.Point(colDis, y);
            txtParam.Enabled = true;
            txtParam.RightToLeft = RightToLeft.No;
            txtParam.Name = "txt" + name;
            txtParam.MaxValue = ConversionUtils.ToDecimal(maxValue);
            txtParam.MinValue = ConversionUtils.ToDecimal(minValue);
            var dbValue = ConversionUtils.ToDecimal(value);
            txtParam.NumValue = Math.Min(Math.Max(dbValue, txtParam.MinValue), txtParam.MaxValue);
            txtParam.DecimalPlaces = 0;
            txtParam.Visible = true;
            if (isDouble)
                txtParam.DecimalPlaces = 2;
            grpParameters.Controls.Add(txtParam);

            colDis = txtParam.Location.X + txtParam.Width + rowDis;

            y += 37;
            grpParameters.Size = new Size(grpParameters.Width, y);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "AddIndicatorBaseDialog";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(465, 390);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddIndicatorBaseDialog";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
