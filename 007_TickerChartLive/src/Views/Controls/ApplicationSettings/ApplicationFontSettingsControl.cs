/*
 * A user control for editing the application font settings held in a shared
 * clsApplicationProperties_GeneralFormat object: font size, and whether the font is regular, bold
 * or a custom choice. The constructor builds the child controls, loads translated captions, fills
 * the size combo box, and then copies the stored values into the controls through SetProperties.
 * GetProperties writes the controls back into the same object, after TrackSelection logs an action
 * for each value that differs from the stored one. The choose-font button writes family, style and
 * adjustment into the object as soon as its dialog returns OK, without waiting for GetProperties.
 */
using System;
using System.Windows.Forms;
using TickerChartLive_Properties;
using Common;
using TickerChartLive.Services.TextTranslation;
using ChartControl4;
using ServerLogger = Common.ServerLogger.ServerLogger;
using ServerLogMessageType = Common.ServerLogger.ServerLogMessageType;


namespace TickerChartLive.Views.Controls.ApplicationSettings
{
    public class ApplicationFontSettingsControl : UserControl
    {
        #region Variables

        /// <summary>
        /// Settings object passed in by the caller and shared with it: SetProperties reads it,
        /// while GetProperties and ChooseFonClicked write straight into it, so the caller sees
        /// changes without any copy step.
        /// </summary>
        private clsApplicationProperties_GeneralFormat Propertys;

        internal cntrl_PanleEx mainPanel;
        internal FenvoVo.CustomControls.CustomLabel CurrentFontLabel;
        internal FenvoVo.CustomControls.CustomLabel FontSizeLabel;
        internal FenvoVo.CustomControls.ComboBox.CustomComboBox cboCurrentFontSize;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnChooseFont;
        internal FenvoVo.CustomControls.CustomRadioButton rdoRegularFont;
        internal FenvoVo.CustomControls.CustomRadioButton rdoBoldFont;
        internal FenvoVo.CustomControls.CustomRadioButton rdoCustomFont;
        internal FenvoVo.CustomControls.CustomHelpButton cntrlHelp;

        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.Container components;

        #endregion

        #region CTor

        /// <summary>
        /// Properties must be non-null, since SetProperties and the click handlers dereference it,
        /// and failures in SetProperties are only logged.
        /// </summary>
        public ApplicationFontSettingsControl(clsApplicationProperties_GeneralFormat Properties)
        {
            AutoScaleMode = AutoScaleMode.None;

            InitializeComponent();

            // Child controls are created here, before any step that sets their text or items.
            InitDesigner();

            // These three styles together give double-buffered painting done entirely by the
            // control, which reduces flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            
            // Assigned before SetProperties, which reads it.
            Propertys = Properties;

            SetControlsText();
            // The combo box must be filled before SetProperties, or its loop finds no item to
            // match the stored size.
            setControlsProperties();

            this.SetProperties();
        }

        /// <summary>
        /// Creates the child controls, wires their Click handlers and places them all inside
        /// mainPanel, which fills the control. A failure is only logged, so fields after the
        /// failing step stay null and later steps may throw and log in turn.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                this.mainPanel = new cntrl_PanleEx();
                this.CurrentFontLabel = new FenvoVo.CustomControls.CustomLabel();
                this.FontSizeLabel = new FenvoVo.CustomControls.CustomLabel();
                this.cboCurrentFontSize = new FenvoVo.CustomControls.ComboBox.CustomComboBox();
                this.btnChooseFont = new FenvoVo.CustomControls.CustomButton.CustomButton();
                this.btnChooseFont.Click += new System.EventHandler(this.ChooseFonClicked);
                this.rdoRegularFont = new FenvoVo.CustomControls.CustomRadioButton();
                this.rdoRegularFont.Click += new System.EventHandler(this.rdoRegularFont_Click);
                this.rdoBoldFont = new FenvoVo.CustomControls.CustomRadioButton();
                this.rdoBoldFont.Click += new System.EventHandler(this.rdoBoldFont_Click);
                this.rdoCustomFont = new FenvoVo.CustomControls.CustomRadioButton();
                this.rdoCustomFont.Click += new System.EventHandler(this.rdoCustomFont_Click);
                // The help button takes a tutorial identifier in its constructor.
                this.cntrlHelp = new FenvoVo.CustomControls.CustomHelpButton(Common.VideoTutorialID.TooltipChartSetting);
                this.SuspendLayout();
                // 
                // mainPanel
                // 
                this.mainPanel.Controls.Add(this.CurrentFontLabel);
                this.mainPanel.Controls.Add(this.FontSizeLabel);
                this.mainPanel.Controls.Add(this.cboCurrentFontSize);
                this.mainPanel.Controls.Add(this.btnChooseFont);
                this.mainPanel.Controls.Add(this.rdoRegularFont);
                this.mainPanel.Controls.Add(this.rdoBoldFont);
                this.mainPanel.Controls.Add(this.rdoCustomFont);
                this.mainPanel.Controls.Add(this.cntrlHelp);
                this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.mainPanel.Location = new System.Drawing.Point(0, 0);
                this.mainPanel.Mirrored = false;
                this.mainPanel.Name = "mainPanel";
                this.mainPanel.Size = new System.Drawing.Size(580, 430);
                this.mainPanel.TabIndex = 0;
                // 
                // CurrentFontLabel
                // 
                this.CurrentFontLabel.AutoSize = true;
                this.CurrentFontLabel.BackColor = System.Drawing.Color.Transparent;
                this.CurrentFontLabel.Location = new System.Drawing.Point(30, 20);
                this.CurrentFontLabel.Name = "CurrentFontLabel";
                this.CurrentFontLabel.Size = new System.Drawing.Size(63, 18);
                this.CurrentFontLabel.TabIndex = 1;
                // Captions set in this method are placeholders; SetControlsText replaces them
                // during construction.
                this.CurrentFontLabel.Text = "CurrentFont";
                this.CurrentFontLabel.NonResizableFont = true;

                // 
                // FontSizeLabel
                // 
                this.FontSizeLabel.AutoSize = true;
                this.FontSizeLabel.BackColor = System.Drawing.Color.Transparent;
                this.FontSizeLabel.Location = new System.Drawing.Point(30, 58);
                this.FontSizeLabel.Name = "FontSizeLabel";
                this.FontSizeLabel.Size = new System.Drawing.Size(63, 18);
                this.FontSizeLabel.TabIndex = 1;
                this.FontSizeLabel.Text = "FontSize";
                this.FontSizeLabel.NonResizableFont = true;

                // 
                // cboCurrentFontSize
                // 
                this.cboCurrentFontSize.BackColor = System.Drawing.Color.Transparent;
                this.cboCurrentFontSize.Location = new System.Drawing.Point(116, 16);
                this.cboCurrentFontSize.Name = "cboCurrentFontSize";
                // Nothing is selected yet because the items are added later by
                // setControlsProperties.
                this.cboCurrentFontSize.SelectedIndex = -1;
                this.cboCurrentFontSize.SelectedItem = null;
                this.cboCurrentFontSize.Size = new System.Drawing.Size(161, 26);
                this.cboCurrentFontSize.TabIndex = 3;
                this.cboCurrentFontSize.NonResizableFont = true;
                // 
                // btnChooseFont
                // 
                this.btnChooseFont.Location = new System.Drawing.Point(240, 121);
                this.btnChooseFont.Name = "btnChooseFont";
                this.btnChooseFont.Size = new System.Drawing.Size(150, 24);
                this.btnChooseFont.TabIndex = 3;
                this.btnChooseFont.NonResizableFont = true;

                // 
                // rdoRegularFont
                // 
                this.rdoRegularFont.Location = new System.Drawing.Point(116, 64);
                this.rdoRegularFont.Name = "rdoRegularFont";
                this.rdoRegularFont.Size = new System.Drawing.Size(119, 22);
                this.rdoRegularFont.Text = "CurrentRegularFont";
                this.rdoRegularFont.UseVisualStyleBackColor = true;
                this.rdoRegularFont.NonResizableFont = true;
                // 
                // rdoBoldFont
                // 
                this.rdoBoldFont.Location = new System.Drawing.Point(116, 92);
                this.rdoBoldFont.Name = "rdoBoldFont";
                this.rdoBoldFont.Size = new System.Drawing.Size(119, 22);
                this.rdoBoldFont.Text = "CurrentBoldFont";
                this.rdoBoldFont.UseVisualStyleBackColor = true;
                this.rdoBoldFont.NonResizableFont = true;
                // 
                // rdoCustomFont
                // 
                this.rdoCustomFont.Location = new System.Drawing.Point(116, 122);
                this.rdoCustomFont.Name = "rdoCustomFont";
                this.rdoCustomFont.Size = new System.Drawing.Size(119, 22);
                this.rdoCustomFont.Text = "CurrentCustomFont";
                this.rdoCustomFont.NonResizableFont = true;
                // 
                // cntrlHelp
                // 

                this.cntrlHelp.BackColor = System.Drawing.Color.Transparent;
                this.cntrlHelp.AutoSize = true;
                this.cntrlHelp.TabIndex = 6;
                this.cntrlHelp.Location = new System.Drawing.Point(285, 21);
                this.cntrlHelp.Name = "cntrlHelp";
                // 
                // ApplicationFontSettingsControl
                // 
                this.Controls.Add(this.mainPanel);
                this.mainPanel.ResumeLayout(false);
                this.mainPanel.PerformLayout();
                this.ResumeLayout(false);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Each caption comes from TcTextTranslation by form key and index, so the wording follows
        /// the active language.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                this.CurrentFontLabel.Text = TcTextTranslation.ArabizingFormText("ColorSettingControl", 11);

                this.FontSizeLabel.Text = TcTextTranslation.ArabizingFormText("ApplicationSettingsForm", 83);
                this.btnChooseFont.Text = TcTextTranslation.ArabizingFormText("ApplicationSettingsForm", 84);
                this.rdoRegularFont.Text = TcTextTranslation.ArabizingFormText("ApplicationSettingsForm", 87);
                this.rdoBoldFont.Text = TcTextTranslation.ArabizingFormText("ApplicationSettingsForm", 88);
                this.rdoCustomFont.Text = TcTextTranslation.ArabizingFormText("ApplicationSettingsForm", 89);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Adds one item per font size: the item value is the enum name, such as "LARGE", and the
        /// display text is translated. The order here fixes the indexes that TrackSelection tests,
        /// from 0 for SMALL to 4 for XXLARGE.
        /// </summary>
        private void setControlsProperties()
        {
            try
            {
                cboCurrentFontSize.Items.Add(new ExtendedComboBoxItem(clsFontController.FontSizeType.SMALL.ToString(), TcTextTranslation.ArabizingFormText("ApplicationSettingsForm", 14)));
                cboCurrentFontSize.Items.Add(new ExtendedComboBoxItem(clsFontController.FontSizeType.NORMAL.ToString(), TcTextTranslation.ArabizingFormText("ApplicationSettingsForm", 15)));
                cboCurrentFontSize.Items.Add(new ExtendedComboBoxItem(clsFontController.FontSizeType.LARGE.ToString(), TcTextTranslation.ArabizingFormText("ApplicationSettingsForm", 16)));
                cboCurrentFontSize.Items.Add(new ExtendedComboBoxItem(clsFontController.FontSizeType.XLARGE.ToString(), TcTextTranslation.ArabizingFormText("ApplicationSettingsForm", 17)));
                cboCurrentFontSize.Items.Add(new ExtendedComboBoxItem(clsFontController.FontSizeType.XXLARGE.ToString(), TcTextTranslation.ArabizingFormText("ApplicationSettingsForm", 80)));

                // Index 1 is NORMAL. It stays selected if SetProperties finds no item matching the
                // stored size.
                cboCurrentFontSize.SelectedIndex = 1;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            // After any RightToLeft change, the base handling runs first and then the panel is
            // marked mirrored.
            mainPanel.Mirrored = true;
        }

        /// <summary>
        /// Sets properties
        /// </summary>
        public void SetProperties()
        {
            try
            {
                // All three options are cleared and the button disabled first, so only the branch
                // below that matches the stored type turns anything on.
                this.rdoRegularFont.Checked = false;
                this.rdoBoldFont.Checked = false;
                this.rdoCustomFont.Checked = false;
                this.btnChooseFont.Enabled = false;

                // Type 0 is regular, 1 bold and 2 custom. Any other value leaves every option
                // unchecked and the button disabled.
                if (Propertys.CurrentFontType == 0)
                {
                    this.rdoRegularFont.Checked = true;
                }
                else if (Propertys.CurrentFontType == 1)
                {
                    this.rdoBoldFont.Checked = true;
                }
                else if (Propertys.CurrentFontType == 2)
                {
                    this.rdoCustomFont.Checked = true;
                    // Choosing a custom font is allowed only with the custom option, matching
                    // rdoCustomFont_Click.
                    this.btnChooseFont.Enabled = true;
                }

                foreach (ExtendedComboBoxItem ditem in this.cboCurrentFontSize.Items)
                {
                    // The stored enum is compared by its name, which is the same string that
                    // setControlsProperties used as the item value.
                    if (ditem.ItemValue == Propertys.CurrentFontSize.ToString())
                    {
                        this.cboCurrentFontSize.SelectedItem = ditem;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Gets properties
        /// </summary>
        public void GetProperties()
        {
            try
            {
                // Must run before the fields below are overwritten, because it compares the
                // controls with the values still stored.
                this.TrackSelection();

                // If no option is checked, CurrentFontType keeps its previous value.
                if (rdoRegularFont.Checked)
                {
                    Propertys.CurrentFontType = 0;
                }
                else if (rdoBoldFont.Checked)
                {
                    Propertys.CurrentFontType = 1;
                }
                else if (rdoCustomFont.Checked)
                {
                    Propertys.CurrentFontType = 2;
                }

                // The item value is an enum name, so the parse returns the same member. For
                // example, "XLARGE" becomes FontSizeType.XLARGE. If nothing is selected, the cast
                // result is null, and the exception is caught and logged below, leaving the size
                // unchanged.
                Propertys.CurrentFontSize = (clsFontController.FontSizeType)Enum.Parse(typeof(clsFontController.FontSizeType), ((ExtendedComboBoxItem)this.cboCurrentFontSize.SelectedItem).ItemValue);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Preselects the stored font in the dialog when a family is stored, and on OK saves the
        /// dialog's family, style and adjustment into Propertys immediately.
        /// </summary>
        private void ChooseFonClicked(object sender, System.EventArgs e)
        {
            FenvoVo.Forms.ChooseFontDialog f_DialogChooseFont = new FenvoVo.Forms.ChooseFontDialog();
            if (!string.IsNullOrEmpty(Propertys.CurrentFontFamily))
            {
                // Size 12 only gives the dialog a Font to select. The stored size is not used
                // here, and the adjustment is passed separately below.
                f_DialogChooseFont.SelectFont(new System.Drawing.Font(Propertys.CurrentFontFamily, 12, Propertys.CurrentFontStyle));
                f_DialogChooseFont.FontAdjustement = Propertys.CurrentFontAdjustment;
            }

            if (f_DialogChooseFont.ShowDialog() == DialogResult.OK)
            {
                // Only the family name is stored, not the FontFamily object.
                Propertys.CurrentFontFamily = f_DialogChooseFont.CurrentFontFamily.Name;
                Propertys.CurrentFontStyle = f_DialogChooseFont.CurrentStyle;
                Propertys.CurrentFontAdjustment = f_DialogChooseFont.FontAdjustement;
                // Logged only on OK, so a cancelled dialog leaves Propertys untouched and logs
                // nothing.
                ServerLogger.Instance.LogAction(ServerLogMessageType.FontTabChooseFontClicked);
            }
        }

        /// <summary>
        /// Logs one action for each setting the user changed, judged against the values still
        /// stored in Propertys. It writes nothing itself. An unselected combo box makes the cast
        /// throw, and the exception reaches the catch in GetProperties before any field is written.
        /// </summary>
        private void TrackSelection()
        {
            // Logs only when the size differs. For example, with NORMAL stored and index 2
            // selected, the names differ, so the index-2 action is logged once. Reselecting the
            // stored size logs nothing.
            if (((ExtendedComboBoxItem)cboCurrentFontSize.SelectedItem).ItemValue != Propertys.CurrentFontSize.ToString())
            {
                if (this.cboCurrentFontSize.SelectedIndex == 0)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.FontTabSizeVerySmall);
                }
                else if (this.cboCurrentFontSize.SelectedIndex == 1)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.FontTabSizeSmall);
                }
                else if (this.cboCurrentFontSize.SelectedIndex == 2)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.FontTabSizeNormal);
                }
                else if (this.cboCurrentFontSize.SelectedIndex == 3)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.FontTabSizeLarge);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.FontTabSizeVeryLarge);
                }
            }

            // Each option is logged only when it is checked and the stored type differs, so at
            // most one of these three actions is logged per call.
            if (rdoRegularFont.Checked && Propertys.CurrentFontType != 0)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.FontTabTypeRegular);
            }
            if (rdoBoldFont.Checked && Propertys.CurrentFontType != 1)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.FontTabTypeBold);
            }
            if (rdoCustomFont.Checked && Propertys.CurrentFontType != 2)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.FontTabTypeCustom);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// All three options and the button are set explicitly on each click, so exactly one option
        /// stays checked and the button is enabled only for custom, as in SetProperties. Nothing is
        /// written to Propertys until GetProperties runs.
        /// </summary>
        private void rdoRegularFont_Click(object sender, EventArgs e)
        {
            this.rdoRegularFont.Checked = true;
            this.rdoBoldFont.Checked = false;
            this.rdoCustomFont.Checked = false;
            this.btnChooseFont.Enabled = false;
        }

        private void rdoBoldFont_Click(object sender, EventArgs e)
        {
            this.rdoRegularFont.Checked = false;
            this.rdoBoldFont.Checked = true;
            this.rdoCustomFont.Checked = false;
            this.btnChooseFont.Enabled = false;
        }

        /// <summary>
        /// Enables the choose-font button, which is the only path to ChooseFonClicked.
        /// </summary>
        private void rdoCustomFont_Click(object sender, EventArgs e)
        {
            this.rdoRegularFont.Checked = false;
            this.rdoBoldFont.Checked = false;
            this.rdoCustomFont.Checked = true;
            this.btnChooseFont.Enabled = true;
        }

        #endregion

        #region Designer

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even if disposing the container throws.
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

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ApplicationFontSettingsControl";
            this.Size = new System.Drawing.Size(580, 430);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
