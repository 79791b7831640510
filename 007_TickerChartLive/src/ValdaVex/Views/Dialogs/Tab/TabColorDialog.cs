/*
 * Lets the user pick a background color and a font color for a tab, with OK, Cancel and a
 * restore-to-defaults option. The constructor copies the starting colors into two fields and
 * pushes them into the pickers. Each picker's ColorChanged handler writes its color back into its
 * field, and callers read the result through TabBackColor and TabFontColor. Restoring sets the
 * pickers to theme colors but sets both fields to Color.Empty. For Arabic, UpdateLayout mirrors
 * every control once after they are all added.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ObtaRia;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.TextTranslation;
using FenvoVo.Forms.MessageBox.Service;
using Common;
using Common.ServerLogger;

namespace TickerChartLive.Views.Dialogs.Tab
{
    public class TabColorDialog : CustomForm
    {
        /// <summary>
        /// Hold the colors returned to the caller. After a confirmed restore both are Color.Empty
        /// even though the pickers show theme colors.
        /// </summary>
        private Color _tabBackColor;
        private Color _tabFontColor;
        private CustomLabel label1;
        private CustomLabel label2;
        internal CustomColorPicker tabBackColorPicker;
        internal CustomColorPicker tabFontColorPicker;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnRestoreToDefault;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnOk;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnCancel;
        private CustomHelpButton helpButton;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Setting these after construction changes only the fields, because SetProperties copies
        /// them into the pickers only from the constructor.
        /// </summary>
        public Color TabBackColor { get { return _tabBackColor; } set { _tabBackColor = value; } }
        public Color TabFontColor { get { return _tabFontColor; } set { _tabFontColor = value; } }
        
        /// <summary>
        /// InitDesigner must run before the fields are pushed into the pickers, and UpdateLayout
        /// must come last so that all eight added controls are mirrored.
        /// </summary>
        public TabColorDialog(Color BackTabColor, Color FontTabColor)
        {
            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            AcceptButton = btnOk;
            CancelButton = btnCancel;

            // The fields are assigned before SetProperties so the pickers open showing the
            // caller's colors.
            _tabBackColor = BackTabColor;
            _tabFontColor = FontTabColor;    
            
            SetControlsText();
            SetProperties();            
            UpdateLayout();
        }

        private void InitDesigner()
        {
            this.label1 = new FenvoVo.CustomControls.CustomLabel();
            this.label2 = new FenvoVo.CustomControls.CustomLabel();
            this.tabBackColorPicker = new FenvoVo.CustomControls.CustomColorPicker();
            this.tabFontColorPicker = new FenvoVo.CustomControls.CustomColorPicker();
            this.btnRestoreToDefault = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnOk = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
            // The help button is built with a tutorial identifier and is added to Controls, so it
            // is mirrored like the other controls.
            this.helpButton = new FenvoVo.CustomControls.CustomHelpButton(Common.VideoTutorialID.Chart_Features_TabColorDialog);
            this.SuspendLayout();

            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            // The labels get no text here. SetControlsText fills them in after InitDesigner.
            this.label1.Location = new System.Drawing.Point(28, 49);
            this.label1.Size = new System.Drawing.Size(34, 18);
            
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(28, 94);
            this.label2.Size = new System.Drawing.Size(34, 18);
            
            // 
            // tabBackColorPicker
            // 
            this.tabBackColorPicker.BackColor = System.Drawing.Color.Transparent;
            this.tabBackColorPicker.Image = null;
            this.tabBackColorPicker.BorderStyle = BorderStyle.None;
            this.tabBackColorPicker.Location = new System.Drawing.Point(150, 49);
            this.tabBackColorPicker.MouseOverImage = null;
            this.tabBackColorPicker.Size = new System.Drawing.Size(80, 22);
            // Each picker change is copied into its field straight away. The field is not updated
            // at OK time.
            this.tabBackColorPicker.ColorChanged += this.TabBackColorPickerOnColorPickerChanged;
            
            // 
            // tabFontColorPicker
            // 
            this.tabFontColorPicker.BackColor = System.Drawing.Color.Transparent;
            this.tabFontColorPicker.Image = null;
            this.tabFontColorPicker.BorderStyle = BorderStyle.None;
            this.tabFontColorPicker.Location = new System.Drawing.Point(150, 94);
            this.tabFontColorPicker.MouseOverImage = null;
            this.tabFontColorPicker.Size = new System.Drawing.Size(80, 22);
            this.tabFontColorPicker.ColorChanged += this.TabFontColorPickerOnColorPickerChanged;

            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.Transparent;
            this.helpButton.AutoSize = true;
            this.helpButton.Location = new System.Drawing.Point(236, 52);            

            // 
            // btnRestoreToDefault
            // 
            this.btnRestoreToDefault.Location = new System.Drawing.Point(28, 160);
            this.btnRestoreToDefault.Size = new System.Drawing.Size(202, 22);
            this.btnRestoreToDefault.NonResizableFont = true;
            // The restore button is wider than OK and Cancel.
            this.btnRestoreToDefault.Click += this.BtnRestoreToDefault_Click;

            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(28, 210);
            this.btnOk.Size = new System.Drawing.Size(75, 22);
            this.btnOk.Click += this.BtnOk_Click;
            
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(150, 210);
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.Click += this.BtnCancel_Click;

            // 
            // Panel
            // 
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tabBackColorPicker);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tabFontColorPicker);
            this.Controls.Add(this.btnRestoreToDefault);
            this.Controls.Add(this.helpButton);

            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        /// <summary>
        /// Keeps _tabBackColor equal to the picker's current color, so TabBackColor reflects the
        /// latest pick even before OK.
        /// </summary>
        private void TabBackColorPickerOnColorPickerChanged(object sender, EventArgs eventArgs)
        {
            _tabBackColor = tabBackColorPicker.Color;
        }

        private void TabFontColorPickerOnColorPickerChanged(object sender, EventArgs eventArgs)
        {
            _tabFontColor = tabFontColorPicker.Color;
        }

        /// <summary>
        /// Pushes the field values into the pickers. It runs after the fields are set from the
        /// constructor arguments.
        /// </summary>
        private void SetProperties()
        {
            tabBackColorPicker.Color = _tabBackColor;
            tabFontColorPicker.Color = _tabFontColor;
        }

        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("Tab Color", 0);
            label1.Text = TcTextTranslation.ArabizingFormText("Tab color", 1);
            label2.Text = TcTextTranslation.ArabizingFormText("Font color", 2);
            btnOk.Text = TcTextTranslation.ArabizingFormText("OK", 3);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 4);
            btnRestoreToDefault.Text = TcTextTranslation.ArabizingFormText("Restore to default", 48);
        }

        /// <summary>
        /// Mirrors each control across the form's Width, and does so only for Arabic. For example,
        /// with a Width of 270, label1 at x 28 and width 34 moves to 270 - 34 - 28 = 208. The
        /// pickers at x 150 and width 80 move to 40.
        /// </summary>
        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;

            RightToLeft = System.Windows.Forms.RightToLeft.Yes;

            foreach (Control c in Controls)
                c.Location = new Point(Width - c.Size.Width - c.Location.X, c.Location.Y);
        }

        #region Events

        #region Button Events

        /// <summary>
        /// Only sets the result. The colors are already in the fields from the picker handlers.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// The fields are not reset, so after Cancel the properties may still hold colors picked
        /// during the session. Callers should check DialogResult before reading them.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// The action is logged before the question is asked, so it is recorded whether or not the
        /// user confirms. Nothing changes unless the answer is Yes.
        /// </summary>
        private void BtnRestoreToDefault_Click(object sender, EventArgs e)
        {
            
            ServerLogger.Instance.LogAction(ServerLogMessageType.RestoreTabColorsClicked, "", "");
            if (MessageBoxService.ShowMessageBox(
                                                            new YesNoQuestionMessageBoxParams(
                                                                    TcTextTranslation.ArabizingFormText("Think or Swim", 0), string.Empty,
                                                                    TcTextTranslation.ArabizingFormText("Restore to default", 6)),FindForm()
                                                                ,
                                                            false) ==
                                                            System.Windows.Forms.DialogResult.Yes)
            {
                // The pickers show the current theme's active-tab colors so the user sees what the
                // default will look like.
                tabBackColorPicker.Color = Main.CurrentTheme.DockPanel_Document_ToolStrip_Tab_ActiveFocused_BackColor;
                tabFontColorPicker.Color = Main.CurrentTheme.DockPanel_Document_ToolStrip_Tab_Active_ForeColor;

                // The fields are cleared after the pickers are set. Even if assigning a picker's
                // Color raises ColorChanged, the handlers run first, so the fields still end up as
                // Color.Empty rather than the theme colors.
                _tabBackColor = Color.Empty;
                _tabFontColor = Color.Empty;
            }
        }

        #endregion

        #endregion Events

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // Unlike the other dialogs, there is no try/finally here, so an exception from
            // components.Dispose would skip base.Dispose.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 250);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
