/*
 * Shows a read-only formula built from a technical function and its parameter list, with a button
 * that copies it to the clipboard and an OK button. The constructor builds the controls in code,
 * applies Arabic direction and mirroring, then fills the formula through SetSample. SetSample
 * converts each parameter to server format, asks AvailableTechnicalFunctions for the formula, and
 * turns any indicator names found in it back into client format. The copy button flashes the
 * formula label's back colour through AnimationService, which works through the IAnimatedControl
 * members, and the animation object is disposed when the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using Common.Animation;
using TickerChartDocking.Docking;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Views;
using TickerChartLive.Services;
using System.Drawing;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.IndicatorBuilder;
using TickerChartLive.Services.CustomIndicatorStrategy;

namespace TickerChartLive.Views.Dailogs.TechnicalStrategy
{
    public class AddTechnicalFunctionEquationDialog : CustomDialogBox, IAnimatedControl
    {
        CustomLabel txtFormula;
        CustomButton btnCopyFormula;
        CustomButton btnOK;

        /// <summary>
        /// Holds the most recent flash animation so that OnClosing can dispose it; each copy click
        /// replaces it.
        /// </summary>
        FlashingColorAnimationObject _flashingColorObject = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters: the controls must exist before SetControlsText, UpdateLayout and
        /// SetSample touch them.
        /// </summary>
        public AddTechnicalFunctionEquationDialog(FunctionInfo functionInfo, List<string> lstCurrentParams)
        {
            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            SetControlsDirection();
            SetControlsText();
            UpdateLayout();

            SetSample(functionInfo, lstCurrentParams);
            Closing += OnClosing;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "";
            ClientSize = new System.Drawing.Size(500, 245);
        }

        void InitDesigner()
        {
            txtFormula = new CustomLabel();
            btnCopyFormula = new CustomButton();
            btnOK = new CustomButton();

            //
            // txtFormula
            //
            txtFormula.BackColor = Color.Transparent;
            txtFormula.Location = new System.Drawing.Point(15, 45);
            txtFormula.Name = "txtFormula";
            txtFormula.Size = new System.Drawing.Size(470, 26);
            txtFormula.TabStop = false;
            txtFormula.BorderStyle = BorderStyle.FixedSingle;
            txtFormula.SetFont(ObtaRia.Main.CurrentTheme.XSmallFont.Font);
            txtFormula.NonResizableFont = true;

            txtFormula.AutoSize = false;
            txtFormula.RightToLeft = RightToLeft.No;
            // A height of 100 replaces the 26 set through Size, leaving room for longer formulas
            // above the copy button at y 155.
            txtFormula.Height = 100;
            //
            // btnCopyFormula
            //
            btnCopyFormula.Text = "CPY";
            btnCopyFormula.Name = "btnCopyFormula";
            btnCopyFormula.Size = new System.Drawing.Size(125, 22);
            btnCopyFormula.Location = new System.Drawing.Point(15, 155);
            btnCopyFormula.TabIndex = 3;
            btnCopyFormula.NonResizableFont = true;
            btnCopyFormula.Click += BtnCopyFormula_Click;
            //
            // btnOK
            //
            btnOK.Text = "OK";
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 22);
            // Centred horizontally from the dialog width at this point, which InitializeComponent
            // has already set through ClientSize.
            btnOK.Location = new System.Drawing.Point(((base.Width / 2) - (btnOK.Width / 2)), 210);
            btnOK.TabIndex = 3;
            btnOK.NonResizableFont = true;
            btnOK.Click += BtnOK_Click;

            Controls.Add(txtFormula);
            Controls.Add(btnCopyFormula);
            Controls.Add(btnOK);

            ResumeLayout(false);
            PerformLayout();
        }

        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic)
            {
                RightToLeft = RightToLeft.Yes;
            }
        }

        private void SetControlsText()
        {
            TitleText = "config_adderTechnicalEquation".ArabizingFormText(17);
            btnCopyFormula.Text = "technical_btn_copy".ArabizingFormText(22);
            btnOK.Text = "wordOK".ArabizingFormText(04);
        }
        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                // Only the formula label and the copy button are mirrored; btnOK is centred and
                // left as it is.
                ControlMirroringUtils.MirrorControls(new Control[] { txtFormula, btnCopyFormula }, false, false);
            }
        }

        #region Event handlers

        private void BtnCopyFormula_Click(object sender, EventArgs e)
        {
            // The flash colour is the theme's recording back colour passed through AdjustColor
            // with a factor of 2.
            Color backColor = DrawingUtils.AdjustColor(ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_StatusbarItem_RecordingBackColor, 2f);

            // Created with the property name string, 150 and backColor's ARGB value;
            // SetAnimatedPropertyValue ignores the name and always sets txtFormula.BackColor.
            _flashingColorObject = new FlashingColorAnimationObject(this, "TransparentBackColorress", 150, backColor.ToArgb());

            Clipboard.SetText(txtFormula.Text);

            AnimationService.Instance.StartAnimation(_flashingColorObject);
        }

        /// <summary>
        /// Only the last animation object is disposed here.
        /// </summary>
        private void OnClosing(object sender, EventArgs eventArgs)
        {
            if (_flashingColorObject != null)
                _flashingColorObject.Dispose();
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        private void SetSample(TickerChartLive.Services.TechnicalStrategy_CustomColumn.FunctionInfo functionInfo, List<string> lstCurrentParams)
        {
            if (functionInfo == null)
            {
                txtFormula.Text = "";
            }

            string[] parameters = new string[lstCurrentParams.Count];

            //
            //convert clikent to server Count name.
            //
            for (int i = 0; i < lstCurrentParams.Count; i++)
            {
                parameters[i] = AvailableTechnicalIndicators.Instance.ConvertClientToServerFormat(lstCurrentParams[i]);
            }

            string equation = AvailableTechnicalFunctions.Instance.CreateFunctionFormula(functionInfo, parameters);
            var lstFoundVariables = StringSearchUtil.SearchTextForVariables(equation, null);
            // Walking from the end means each replacement only shifts text after its own offset,
            // so matches at lower offsets keep valid Value positions, provided the list is in
            // ascending order.
            for (int i = lstFoundVariables.Length - 1; i >= 0; i--)
            {
                var keyValue = lstFoundVariables[i];
                string variableName = keyValue.Key;
                if (AvailableTechnicalIndicators.Instance.IsValidIndicatorName(variableName))
                {
                    // Only names recognised as indicators are swapped for their client form; other
                    // variables stay as the server formula wrote them.
                    equation = equation.Remove(keyValue.Value, variableName.Length);
                    variableName = AvailableTechnicalIndicators.Instance.ConvertServerToClientFormat(variableName);
                    equation = equation.Insert(keyValue.Value, variableName);
                }
            }

            txtFormula.Text = equation;
        }

        #region IAnimatedControl

        public bool IsControlSupportsTransparentBackColor()
        {
            return DrawingUtils.DoseControlSupportsTransparentBackColor(txtFormula);
        }

        bool IAnimatedControl.IsHandleCreated
        {
            get
            {
                return IsHandleCreated;
            }
        }

        /// <summary>
        /// propertyName is ignored; the int is treated as an ARGB colour for the formula label,
        /// which is then repainted.
        /// </summary>
        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
            txtFormula.BackColor = Color.FromArgb(value);
            txtFormula.Invalidate();
        }

        /// <summary>
        /// Returns the label's colour in the same ARGB encoding that SetAnimatedPropertyValue
        /// takes.
        /// </summary>
        public int GetAnimatedPropertyValue(string propertyName)
        {
            return txtFormula.BackColor.ToArgb();
        }

        #endregion

        #region Dispose();

        /// <summary>
        /// Disposes the designer container, when it exists, before the base dialog is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion

    }
}
