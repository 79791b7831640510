/*
 * Asks whether a new strategy should start as a copy of a built-in strategy or from scratch. Both
 * buttons close the dialog with DialogResult.OK and record the choice in UseBuiltInStrategies.
 * Callers must therefore tell the two outcomes apart by that property, not by DialogResult.
 * Construction builds the controls, then sets right-to-left direction, translated captions and,
 * for Arabic, a mirrored layout.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using Microsoft.VisualBasic.CompilerServices;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    [DesignerGenerated]
    public class CreateNewStrategyBackTestingStrategyDialog : CustomForm
    {

        /// <summary>
        /// Stays false until a button handler runs: true for the copy button, false for the
        /// new-strategy button.
        /// </summary>
        public bool UseBuiltInStrategies { get; private set; }
        #region Constructor

        public CreateNewStrategyBackTestingStrategyDialog()
        {
            // The whole setup is wrapped so any failure is logged instead of escaping the
            // constructor.
            try
            {
                // This call is required by the Windows Form Designer.
                InitializeComponent();
                //Add any initialization after the InitializeComponent() call

                InitDesigner();

                IsResizable = false;
                ShowMaxButton = false;
                ShowMinButton = false;

                // Enter triggers the copy-existing handler, and Escape triggers the new-strategy
                // handler. Escape therefore also ends with DialogResult.OK and
                // UseBuiltInStrategies false.
                AcceptButton = btnStrategyFromBuiltIn;
                CancelButton = btnNewStrategy;

                SetControlsDirection();
                SetControlsText();
                UpdateLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }


        #endregion

        #region Controls

        #region InitDesigner

        /// <summary>
        /// Creates the label and the two buttons, hooking the click handlers before layout.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                label_text = new CustomLabel();
                btnStrategyFromBuiltIn = new CustomButton();                
                btnStrategyFromBuiltIn.Click += btnStrategyFromBuiltIn_Click;
                btnNewStrategy = new CustomButton();                
                btnNewStrategy.Click += btnNewStrategy_Click;
                SuspendLayout();
                // 
                // label_text
                // 
                label_text.AutoSize = false;
                label_text.BackColor = Color.Transparent;
                label_text.Location = new Point(16, 47);
                label_text.Name = "label_text";
                label_text.Size = new Size(468, 60);
                label_text.TabIndex = 4;
                label_text.Text = "CustomLabel1";
                label_text.NonResizableFont = true;
                // 
                // btnStrategyFromBuiltIn
                // 
                btnStrategyFromBuiltIn.Location = new Point(40, 104);
                btnStrategyFromBuiltIn.Name = "btnStrategyFromBuiltIn";
                btnStrategyFromBuiltIn.Size = new Size(178, 25);
                btnStrategyFromBuiltIn.TabIndex = 6;
                btnStrategyFromBuiltIn.NonResizableFont = true;
                // 
                // btnNewStrategy
                // 
                btnNewStrategy.Location = new Point(280, 104);
                btnNewStrategy.Name = "btnNewStrategy";
                btnNewStrategy.Size = new Size(178, 25);
                btnNewStrategy.TabIndex = 7;
                btnNewStrategy.NonResizableFont = true;
                // 
                // CreateNewStrategyBackTestingStrategyDialog
                // 
                Controls.Add(btnNewStrategy);
                Controls.Add(btnStrategyFromBuiltIn);
                Controls.Add(label_text);
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

            }
        }

        #endregion

        #region SetControlsDirection

        private void SetControlsDirection()
        {
            try
            {
                // Language
                if (GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region SetControlsText

        private void SetControlsText()
        {
            try
            {
                TitleText = TcTextTranslation.ArabizingFormText("Add new strategy", 26);
                label_text.Text = TcTextTranslation.ArabizingFormText("To create a new strategy based on the built-in strategies then click on the following button otherwise click on the second button", 27);
                btnStrategyFromBuiltIn.Text = TcTextTranslation.ArabizingFormText("Copy an existing strategy", 28);
                btnNewStrategy.Text = TcTextTranslation.ArabizingFormText("New Strategy", 29);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

            }
        }

        #endregion

        #region UpdateLayout

        /// <summary>
        /// For Arabic, reflects every direct child in Controls across the dialog's width: new X =
        /// Width - control width - old X. With a width of 500, the copy button moves from 40 to 500
        /// - 178 - 40 = 282 and the new-strategy button from 280 to 42, so the two swap sides. The
        /// label goes from 16 to 16.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                // Language
                if (GlobalFlags.IsArabic)
                {
                    foreach (Control control in Controls)
                    {
                        control.Location = new Point(Width - control.Size.Width - control.Location.X,
                                                     control.Location.Y);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

            }
        }

        #endregion

        #region buttons Methods

        /// <summary>
        /// Records a from-scratch choice and closes with OK.
        /// </summary>
        private void btnNewStrategy_Click(object sender, EventArgs e)
        {
            try
            {
                UseBuiltInStrategies = false;

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }                                    
        }

        /// <summary>
        /// Records a copy-from-built-in choice and closes with OK; the caller acts on
        /// UseBuiltInStrategies.
        /// </summary>
        private void btnStrategyFromBuiltIn_Click(object sender, EventArgs e)
        {
            try
            {
                UseBuiltInStrategies = true;

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

            }         
        }

        #endregion

        #region Override

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only if InitializeComponent created it.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private Container components;

        internal CustomLabel label_text;
        internal CustomButton btnStrategyFromBuiltIn;
        internal CustomButton btnNewStrategy;

        /// <summary>
        /// Sets the 500 x 149 client size; the Arabic mirroring in UpdateLayout computes positions
        /// from the resulting width.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "Create New Strategy or Use built-in one";
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(500, 149);
            MaximumSize = new Size(1920, 1040);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #endregion
    }
}
