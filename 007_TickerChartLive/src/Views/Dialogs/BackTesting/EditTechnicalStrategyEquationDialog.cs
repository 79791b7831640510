/*
 * Edits a strategy formula in a CustomEquationAndOperationsStrategyControl. The caller sets
 * StrategyEquation before showing the dialog. OnLoad translates it for the current language
 * through Strategy_CodeEditorService and loads it into the control. On OK, Save converts the
 * control's text to server format and validates it. Only valid formulas are stored: the server
 * code goes in StrategyEquation, the displayed text in StrategyEquation_Description, and the
 * dialog closes with OK. An invalid formula shows an error and leaves the dialog open. The
 * constructor's flag is passed straight to the equation control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using Microsoft.VisualBasic;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.WrappedControls;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    public class EditTechnicalStrategyEquationDialog : CustomDialogBox
    {

        /// <summary>
        /// Two-way value. Before showing, it is the formula OnLoad translates into the editor;
        /// after a successful OK, it holds the server-format code produced by Save.
        /// </summary>
        public string StrategyEquation
        {
            get
            {
                return _StrategyEquation;
            }
            set
            {
                _StrategyEquation = value;
            }
        }

        /// <summary>
        /// Set only by Save, to the formula text exactly as it appeared in the editor, without
        /// conversion.
        /// </summary>
        public string StrategyEquation_Description
        {
            get
            {
                return _StrategyEquation_Description;
            }
            set
            {
                _StrategyEquation_Description = value;
            }
        }

        private string _StrategyEquation;
        private string _StrategyEquation_Description;

        /// <summary>
        /// Must be assigned before InitDesigner runs, because InitDesigner passes it to the
        /// equation control's constructor.
        /// </summary>
        private bool _IsBackTestingExitFormula = false;
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public EditTechnicalStrategyEquationDialog
        (bool isBackTesting_ExitFormula)
        {
            try
            {
                // Stored first so that InitDesigner, called below, builds the equation control
                // with the caller's flag.
                this._IsBackTestingExitFormula = isBackTesting_ExitFormula;
                this.AutoScaleMode = AutoScaleMode.None;
                // This call is required by the Windows Form Designer.
                InitializeComponent();
                //Add any initialization after the InitializeComponent() call

                InitDesigner();
                IsResizable = false;
                ShowMaxButton = false;
                ShowMinButton = false;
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

        #region UI Controls

        #region InitDesigner

        /// <summary>
        /// Initialize the designer
        /// </summary>
        public void InitDesigner()
        {
            try
            {
                equationControl = new CustomEquationAndOperationsStrategyControl(_IsBackTestingExitFormula);
                ok_button = new CustomButton();
                ok_button.Click += btnOK_Click;
                cancel_button = new CustomButton();
                cancel_button.Click += btnCancel_Click;
                SuspendLayout();
                // 
                // equationControl
                // 
                equationControl.Location = new Point(15, 40);
                // The width leaves an equal 15 px margin on both sides: Width - 2 * 15. For a
                // width of 764 this gives 734.
                equationControl.Size = new Size(Width - (equationControl.Location.X) * 2, 356);
                equationControl.Name = "equationControl";
                equationControl.TabIndex = 1;
                equationControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                // 
                // ok_button
                // 
                ok_button.Text = "OK";
                // Fixed positions. Cancel's right edge is at 674 + 75 = 749, 15 px inside a
                // 764-wide dialog, with OK 15 px to its left.
                ok_button.Location = new Point(584, 415);
                ok_button.Name = "ok_button";
                ok_button.Size = new Size(75, 22);
                ok_button.TabIndex = 1;
                ok_button.NonResizableFont = true;
                // 
                // cancel_button
                // 
                cancel_button.Text = "Cancel";
                cancel_button.Location = new Point(674, 415);
                cancel_button.Name = "cancel_button";
                cancel_button.Size = new Size(75, 22);
                cancel_button.TabIndex = 2;
                cancel_button.NonResizableFont = true;
                // 
                // CreateNewFormulaDialog
                // 
                Controls.Add(equationControl);
                Controls.Add(ok_button);
                Controls.Add(cancel_button);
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
                TitleText = TcTextTranslation.ArabizingFormText("Edit Formula", 0);
                ok_button.Text = TcTextTranslation.ArabizingFormText("OK", 1);
                cancel_button.Text = TcTextTranslation.ArabizingFormText("Cancel", 2);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

            }
        }

        #endregion

        #region UpdateLayout

        private void UpdateLayout()
        {
            try
            {
                // Language
                if (GlobalFlags.IsArabic)
                {
                    // Reflects each control across the width for Arabic. The equation control
                    // stays at 764 - 734 - 15 = 15. Cancel moves to 764 - 75 - 674 = 15 and OK to
                    // 764 - 75 - 584 = 105, so the buttons swap order.
                    equationControl.Location = new Point(Width - equationControl.Size.Width - equationControl.Location.X,
                                                         equationControl.Location.Y);

                    cancel_button.Location = new Point(Width - cancel_button.Size.Width - cancel_button.Location.X,
                                                       cancel_button.Location.Y);

                    ok_button.Location = new Point(Width - ok_button.Size.Width - ok_button.Location.X,
                                                   ok_button.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

            }
        }

        #endregion

        #endregion

        #region buttons Methods

        /// <summary>
        /// Returns true only when the converted formula passes IsValidFormula. Validation runs on
        /// the server-format code, not the raw editor text. On an invalid formula or an exception
        /// nothing is stored, so both properties keep their previous values.
        /// </summary>
        private bool Save()
        {
            try
            {
                string code = FormulaUtilities.ConvertFormulaToServerFormat(this.equationControl.FormulaText);
                if (FormulaUtilities.IsValidFormula(code) == false)
                {
                    // Shows the error with this dialog as owner, then returns false so the dialog
                    // stays open for correction.
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText
                                ("InValid Formula", 0),
                            "",
                            TcTextTranslation.ArabizingFormText("OK", 27)), this, false);
                    return false;
                }

                this.StrategyEquation = code;
                this.StrategyEquation_Description = this.equationControl.FormulaText;
                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        private void btnOK_Click(
            object sender, EventArgs e)
        {
            try
            {
                // When Save fails, the handler returns without setting DialogResult or closing, so
                // the user can keep editing.
                if (!Save())
                {
                    return;
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

            }
        }


        /// <summary>
        /// Leaves StrategyEquation and its description unchanged, because Save is never called on
        /// this path.
        /// </summary>
        private void btnCancel_Click(
            object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }


        #endregion

        #region On Load

        /// <summary>
        /// base.OnLoad runs first so Load subscribers fire as usual. The caller's StrategyEquation
        /// is then translated for the current language and shown. If translation throws, the error
        /// is logged and the editor keeps its initial content.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                string equation = Strategy_CodeEditorService.Instance.TranslateFormula(this.StrategyEquation,
                                                                               GlobalFlags.IsArabic);

                this.equationControl.FormulaText = equation;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

            }
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region form designer generated code


        private IContainer components;    

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        internal CustomEquationAndOperationsStrategyControl
            equationControl;
        internal CustomButton ok_button;
        internal CustomButton cancel_button;
        /// <summary>
        /// Sets the 764 x 450 client size that the fixed button positions and the equation
        /// control's width are laid out against.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "CreateNewFormulaDialog";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);            
            this.ClientSize = new System.Drawing.Size(764, 450);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateNewFormulaDialog";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }

}
