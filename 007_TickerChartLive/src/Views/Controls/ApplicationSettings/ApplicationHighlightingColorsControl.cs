/*
 * Shows and edits a set of grid highlight colors: an on/off check box plus four color pickers,
 * background and font for the up case and for the down case. The constructor builds the child
 * controls in code, sets their reading direction and translated text, mirrors their positions when
 * the Arabic flag is set, then loads the values from the settings object it was given. Edits stay
 * in the controls until GetProperties copies them back into that same object, and the
 * restore-defaults button only refills the controls. The check box's CheckedChanged handler keeps
 * the pickers and labels enabled or marked disabled to match it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using Microsoft.VisualBasic.CompilerServices;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.ApplicationSettings
{
    [DesignerGenerated()]
    public class ApplicationHighlightingColorsControl : UserControl    {
        /// <summary>
        /// Disposes the component container when called from Dispose() rather than from a
        /// finalizer; the finally block makes sure the base class still releases the control's
        /// handle if that step throws.
        /// </summary>
        [DebuggerNonUserCode()]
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

        #region "Private Fields"
        private System.ComponentModel.Container components;
        /// <summary>
        /// Settings object passed to the constructor; SetProperties reads from it at startup and
        /// GetProperties is the only method that writes the control values back into it.
        /// </summary>
        private clsApplicationProperties_GridColors MyProperties;
        internal CustomLabel lblEnableHighlight;
        internal CustomLabel lblHighlightBackgroundColorUp;
        internal CustomLabel lblHighlightFontColorUp;
        internal CustomLabel lblHighlightBackgroundColorDown;
        internal CustomLabel lblHighlightFontColorDown;
        internal CustomColorPicker ppkUpBackColor;
        internal CustomColorPicker ppkUpFontColor;
        internal CustomColorPicker ppkDownBackColor;
        internal CustomColorPicker ppkDownFontColor;
        internal CustomButton btnRestoreDefaults;
        internal CustomCheckBox chkEnableHighlight;
        #endregion

        #region "Init Designer"
        /// <summary>
        /// Sets only the host control's own scaling, name and 425 by 400 size; the child controls
        /// are created separately by InitDesigner, which the constructor calls right after.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ApplicationHighlightingColorsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ApplicationHighlightingColorsControl";
            this.Size = new System.Drawing.Size(425, 400);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ApplicationHighlightingColorsControl(clsApplicationProperties_GridColors Properties)
        {
            // Must come before InitializeComponent and InitDesigner, because those read and lay
            // out controls against the current scaling mode.
            AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            InitDesigner();
            // Double buffered, user-painted drawing, so redraws of the panel do not flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint |
              ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);


            MyProperties = Properties;

            // The order of these calls matters: direction and text are set before UpdateLayout
            // mirrors positions, and setControlsProperties runs before SetProperties so the stored
            // enabled flag has the final say.
            SetControlsDirection();
            SetControlsText();
            // Forces the check box on, which can raise CheckedChanged because the handler was
            // attached in InitDesigner; the pickers therefore start enabled before the real values
            // are loaded.
            setControlsProperties();
            UpdateLayout();
            // Loads the initial values; if IsHighlightEnabled is false, this toggles the check box
            // off and the handler disables the pickers.
            SetProperties(MyProperties);
        }

        /// <summary>
        /// Builds all child controls in code and wires both event handlers before any value is set,
        /// so later assignments to Checked already go through chkEnableHighlight_CheckedChanged.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                lblEnableHighlight = new CustomLabel();
                lblHighlightBackgroundColorUp = new CustomLabel();
                lblHighlightFontColorUp = new CustomLabel();
                lblHighlightBackgroundColorDown = new CustomLabel();
                lblHighlightFontColorDown = new CustomLabel();
                ppkUpBackColor = new CustomColorPicker();
                ppkUpFontColor = new CustomColorPicker();
                ppkDownBackColor = new CustomColorPicker();
                ppkDownFontColor = new CustomColorPicker();
                btnRestoreDefaults = new CustomButton();
                btnRestoreDefaults.Click += btnRestoreDefaults_Click;
                chkEnableHighlight = new CustomCheckBox();
                chkEnableHighlight.CheckedChanged += chkEnableHighlight_CheckedChanged;
                // Layout is held until every child has been positioned and added, avoiding a
                // relayout for each property set below.
                SuspendLayout();
                // 
                // lblEnableHighlight
                // 
                this.lblEnableHighlight.AutoSize = true;
                this.lblEnableHighlight.BackColor = Color.Transparent;
                this.lblEnableHighlight.Location = new System.Drawing.Point(18, 2);
                this.lblEnableHighlight.Name = "lblEnableHighlight";
                this.lblEnableHighlight.Size = new System.Drawing.Size(127, 19);
                this.lblEnableHighlight.TabIndex = 0;
                // Placeholder text only; SetControlsText replaces it with a translated string
                // during construction.
                this.lblEnableHighlight.Text = "مظللات المعلومات";
                this.lblEnableHighlight.NonResizableFont = true;
                // 
                // lblHighlightBackgroundColorUp
                // 
                this.lblHighlightBackgroundColorUp.AutoSize = true;
                this.lblHighlightBackgroundColorUp.BackColor = Color.Transparent;
                this.lblHighlightBackgroundColorUp.Location = new System.Drawing.Point(47, 78);
                this.lblHighlightBackgroundColorUp.Name = "lblHighlightBackgroundColorUp";
                this.lblHighlightBackgroundColorUp.Size = new System.Drawing.Size(120, 18);
                this.lblHighlightBackgroundColorUp.TabIndex = 1;
                this.lblHighlightBackgroundColorUp.Text = "لون خلفية الإرتفاع:";
                this.lblHighlightBackgroundColorUp.NonResizableFont = true;
                // 
                // lblHighlightFontColorUp
                // 
                this.lblHighlightFontColorUp.AutoSize = true;
                this.lblHighlightFontColorUp.BackColor = Color.Transparent;
                this.lblHighlightFontColorUp.Location = new System.Drawing.Point(47, 107);
                this.lblHighlightFontColorUp.Name = "lblHighlightFontColorUp";
                this.lblHighlightFontColorUp.Size = new System.Drawing.Size(120, 18);
                this.lblHighlightFontColorUp.TabIndex = 2;
                this.lblHighlightFontColorUp.Text = "لون الخط بالإرتفاع:";
                this.lblHighlightFontColorUp.NonResizableFont = true;
                // 
                // lblHighlightBackgroundColorDown
                // 
                this.lblHighlightBackgroundColorDown.AutoSize = true;
                this.lblHighlightBackgroundColorDown.BackColor = Color.Transparent;
                this.lblHighlightBackgroundColorDown.Location = new System.Drawing.Point(47, 147);
                this.lblHighlightBackgroundColorDown.Name = "lblHighlightBackgroundColorDown";
                this.lblHighlightBackgroundColorDown.Size = new System.Drawing.Size(120, 18);
                this.lblHighlightBackgroundColorDown.TabIndex = 3;
                this.lblHighlightBackgroundColorDown.Text = "لون خلفية الإنخفاض:";
                this.lblHighlightBackgroundColorDown.NonResizableFont = true;
                // 
                // lblHighlightFontColorDown
                // 
                this.lblHighlightFontColorDown.AutoSize = true;
                this.lblHighlightFontColorDown.BackColor = Color.Transparent;
                this.lblHighlightFontColorDown.Location = new System.Drawing.Point(47, 176);
                this.lblHighlightFontColorDown.Name = "lblHighlightFontColorDown";
                this.lblHighlightFontColorDown.Size = new System.Drawing.Size(120, 18);
                this.lblHighlightFontColorDown.TabIndex = 4;
                this.lblHighlightFontColorDown.Text = "لون الخط بالانخفاض:";
                this.lblHighlightFontColorDown.NonResizableFont = true;
                // 
                // ppkUpBackColor
                // 
                this.ppkUpBackColor.Color = Color.White;
                this.ppkUpBackColor.Image = null;
                this.ppkUpBackColor.Location = new System.Drawing.Point(230, 78);
                this.ppkUpBackColor.MouseOverImage = null;
                this.ppkUpBackColor.Name = "ppkUpBackColor";
                this.ppkUpBackColor.Size = new System.Drawing.Size(53, 19);
                this.ppkUpBackColor.TabIndex = 5;
                // 
                // ppkUpFontColor
                // 
                this.ppkUpFontColor.Color = Color.White;
                this.ppkUpFontColor.Image = null;
                this.ppkUpFontColor.Location = new System.Drawing.Point(230, 107);
                this.ppkUpFontColor.MouseOverImage = null;
                this.ppkUpFontColor.Name = "ppkUpFontColor";
                this.ppkUpFontColor.Size = new System.Drawing.Size(53, 19);
                this.ppkUpFontColor.TabIndex = 6;
                // 
                // ppkDownBackColor
                // 
                this.ppkDownBackColor.Color = Color.White;
                this.ppkDownBackColor.Image = null;
                this.ppkDownBackColor.Location = new System.Drawing.Point(230, 147);
                this.ppkDownBackColor.MouseOverImage = null;
                this.ppkDownBackColor.Name = "ppkDownBackColor";
                this.ppkDownBackColor.Size = new System.Drawing.Size(53, 19);
                this.ppkDownBackColor.TabIndex = 7;
                // 
                // ppkDownFontColor
                // 
                this.ppkDownFontColor.Color = Color.White;
                this.ppkDownFontColor.Image = null;
                this.ppkDownFontColor.Location = new System.Drawing.Point(230, 176);
                this.ppkDownFontColor.MouseOverImage = null;
                this.ppkDownFontColor.Name = "ppkDownFontColor";
                this.ppkDownFontColor.Size = new System.Drawing.Size(53, 19);
                this.ppkDownFontColor.TabIndex = 8;
                // 
                // btnRestoreDefaults
                // 
                this.btnRestoreDefaults.Location = new System.Drawing.Point(215, 375);
                this.btnRestoreDefaults.Name = "btnRestoreDefaults";
                this.btnRestoreDefaults.Size = new System.Drawing.Size(190, 22);
                // Tab order runs from the labels (0 to 4) through the pickers (5 to 8) to the
                // button and then the check box, so the check box is reached last by Tab despite
                // sitting near the top.
                this.btnRestoreDefaults.TabIndex = 10;
                this.btnRestoreDefaults.NonResizableFont = true;
                // 
                // chkEnableHighlight
                // 
                this.chkEnableHighlight.BackColor = Color.Transparent;
                this.chkEnableHighlight.Location = new System.Drawing.Point(28, 44);
                this.chkEnableHighlight.Name = "chkEnableHighlight";
                this.chkEnableHighlight.Size = new System.Drawing.Size(203, 28);
                this.chkEnableHighlight.TabIndex = 11;
                this.chkEnableHighlight.Text = "استخدام مظللات المعلومات في الشبكة";
                this.chkEnableHighlight.UseVisualStyleBackColor = false;
                this.chkEnableHighlight.NonResizableFont = true;
                // 
                // ApplicationHighlightingColorsControl
                // 
                this.Controls.Add(this.chkEnableHighlight);
                this.Controls.Add(this.btnRestoreDefaults);
                this.Controls.Add(this.ppkDownFontColor);
                this.Controls.Add(this.ppkDownBackColor);
                this.Controls.Add(this.ppkUpFontColor);
                this.Controls.Add(this.ppkUpBackColor);
                this.Controls.Add(this.lblHighlightFontColorDown);
                this.Controls.Add(this.lblHighlightBackgroundColorDown);
                this.Controls.Add(this.lblHighlightFontColorUp);
                this.Controls.Add(this.lblHighlightBackgroundColorUp);
                this.Controls.Add(this.lblEnableHighlight);
                this.ResumeLayout(false);
                this.PerformLayout();
            }
            catch (Exception ex)
            {
                // Any failure here is logged and swallowed, so a partly built control can still be
                // shown; controls assigned after the failing line would stay null.
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region "Set Controls And Properties"
        /// <summary>
        /// Sets right-to-left reading only on the labels, the check box and the button; the color
        /// pickers are left unchanged, and positions are mirrored separately in UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    lblEnableHighlight.RightToLeft = RightToLeft.Yes;
                    chkEnableHighlight.RightToLeft = RightToLeft.Yes;
                    lblHighlightBackgroundColorUp.RightToLeft = RightToLeft.Yes;
                    lblHighlightFontColorUp.RightToLeft = RightToLeft.Yes;
                    lblHighlightBackgroundColorDown.RightToLeft = RightToLeft.Yes;
                    lblHighlightFontColorDown.RightToLeft = RightToLeft.Yes;
                    btnRestoreDefaults.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsText()
        {
            try
            {
                lblEnableHighlight.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("3.0.0.521", 32);
                chkEnableHighlight.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("3.0.0.522", 33);
                lblHighlightBackgroundColorUp.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("3.0.0.523", 34);
                lblHighlightFontColorUp.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("3.0.0.524", 35);
                lblHighlightBackgroundColorDown.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("3.0.0.525", 36);
                lblHighlightFontColorDown.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("3.0.0.526", 37);
                btnRestoreDefaults.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("3.0.0.520", 27);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        
        /// <summary>
        /// Sets the check box's default state before SetProperties applies the stored one.
        /// </summary>
        private void setControlsProperties()
        {
            try
            {
                chkEnableHighlight.Checked = true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Mirrors each control horizontally inside the panel with newX = Width - controlWidth -
        /// oldX, keeping Y. For example, ppkUpBackColor at X 230 with width 53 in a 425 wide panel
        /// moves to 425 - 53 - 230 = 142, so its right edge sits 230 from the right.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                // The mirror is not idempotent: running it twice would put every control back
                // where it started, so it must run only once, as it does here from the
                // constructor.
                if (GlobalFlags.IsArabic)
                {
                    // Runs after SetControlsText, so an AutoSize label is mirrored using whatever
                    // width it has once its translated text is set.
                    lblEnableHighlight.Location = new Point(this.Width - lblEnableHighlight.Size.Width - lblEnableHighlight.Location.X, lblEnableHighlight.Location.Y);
                    chkEnableHighlight.Location = new Point(this.Width - chkEnableHighlight.Size.Width - chkEnableHighlight.Location.X, chkEnableHighlight.Location.Y);
                    lblHighlightBackgroundColorUp.Location = new Point(this.Width - lblHighlightBackgroundColorUp.Size.Width - lblHighlightBackgroundColorUp.Location.X, lblHighlightBackgroundColorUp.Location.Y);
                    ppkUpBackColor.Location = new Point(this.Width - ppkUpBackColor.Size.Width - ppkUpBackColor.Location.X, ppkUpBackColor.Location.Y);
                    lblHighlightFontColorUp.Location = new Point(this.Width - lblHighlightFontColorUp.Size.Width - lblHighlightFontColorUp.Location.X, lblHighlightFontColorUp.Location.Y);
                    ppkUpFontColor.Location = new Point(this.Width - ppkUpFontColor.Size.Width - ppkUpFontColor.Location.X, ppkUpFontColor.Location.Y);
                    lblHighlightBackgroundColorDown.Location = new Point(this.Width - lblHighlightBackgroundColorDown.Size.Width - lblHighlightBackgroundColorDown.Location.X, lblHighlightBackgroundColorDown.Location.Y);
                    ppkDownBackColor.Location = new Point(this.Width - ppkDownBackColor.Size.Width - ppkDownBackColor.Location.X, ppkDownBackColor.Location.Y);
                    lblHighlightFontColorDown.Location = new Point(this.Width - lblHighlightFontColorDown.Size.Width - lblHighlightFontColorDown.Location.X, lblHighlightFontColorDown.Location.Y);
                    ppkDownFontColor.Location = new Point(this.Width - ppkDownFontColor.Size.Width - ppkDownFontColor.Location.X, ppkDownFontColor.Location.Y);
                    btnRestoreDefaults.Location = new Point(this.Width - btnRestoreDefaults.Size.Width - btnRestoreDefaults.Location.X, btnRestoreDefaults.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Copies a settings object into the controls without touching MyProperties; used both at
        /// startup and by the restore-defaults button.
        /// </summary>
        public void SetProperties(clsApplicationProperties_GridColors properties)
        {
            try
            {
                // Set first, so any CheckedChanged toggle of the pickers' Enabled state happens
                // before their colors are assigned; it does not affect the color values
                // themselves.
                chkEnableHighlight.Checked = properties.IsHighlightEnabled;
                ppkUpBackColor.Color = properties.HighlightUp_BackColor;
                ppkUpFontColor.Color = properties.HighlightUp_FontColor;
                ppkDownBackColor.Color = properties.HighlightDown_BackColor;
                ppkDownFontColor.Color = properties.HighlightDown_FontColor;
            }
            catch (Exception ex)
            {
                // If reading the object throws partway, the controls set before that point keep
                // their new values and the rest keep their old ones.
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The only path that commits edits: writes the current check box and picker values into
        /// MyProperties, the object given to the constructor. Nothing here calls it; until it is
        /// called, changes and restored defaults remain only in the controls.
        /// </summary>
        public void GetProperties()
        {
            try
            {
                MyProperties.IsHighlightEnabled = chkEnableHighlight.Checked;
                MyProperties.HighlightUp_BackColor = ppkUpBackColor.Color;
                MyProperties.HighlightUp_FontColor = ppkUpFontColor.Color;
                MyProperties.HighlightDown_BackColor = ppkDownBackColor.Color;
                MyProperties.HighlightDown_FontColor = ppkDownFontColor.Color;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region "Event Handlers"
        /// <summary>
        /// Asks a Yes/No question, owned by the form hosting this control. On Yes, it fills a new
        /// settings object with theme colors and shows those in the controls; MyProperties stays
        /// unchanged until GetProperties runs.
        /// </summary>
        void btnRestoreDefaults_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("3.0.0.42", 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("3.0.0.520", 69)), this.FindForm(), false) == DialogResult.Yes)
                {
                    // A fresh object is used, so restoring defaults never changes the stored
                    // settings before they are committed.
                    clsApplicationProperties_GridColors MyTemp = new clsApplicationProperties_GridColors();
                    MyTemp.SetThemeColors();
                    SetProperties(MyTemp);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Keeps the four labels and four pickers in step with the check box: unchecked marks the
        /// labels disabled and disables the pickers. Unlike the other methods it has no try/catch,
        /// so an exception here reaches the caller of the Checked setter.
        /// </summary>
        void chkEnableHighlight_CheckedChanged(object sender, EventArgs e)
        {
            lblHighlightFontColorDown.MarkAsDisabled = !chkEnableHighlight.Checked;
            lblHighlightFontColorUp.MarkAsDisabled = !chkEnableHighlight.Checked;
            lblHighlightBackgroundColorDown.MarkAsDisabled = !chkEnableHighlight.Checked;
            lblHighlightBackgroundColorUp.MarkAsDisabled = !chkEnableHighlight.Checked;
            // Only the pickers are disabled; their colors are kept, so GetProperties still saves
            // them while the check box is unchecked.
            ppkDownBackColor.Enabled = chkEnableHighlight.Checked;
            ppkDownFontColor.Enabled = chkEnableHighlight.Checked;
            ppkUpBackColor.Enabled = chkEnableHighlight.Checked;
            ppkUpFontColor.Enabled = chkEnableHighlight.Checked;
        }
        #endregion
    } // class
} // namespace
