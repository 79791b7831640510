/*
 * A settings page that shows a recorder settings object as three check boxes and two drop-down
 * lists, and writes the edited values back into that same object. The constructor builds the
 * controls, fills their texts and list items through the translation service, and then copies the
 * current settings into them. The order matters because the lists must hold their items before a
 * selection can be set from a setting. A caller reads the edits by calling GetProperties, which
 * stores them straight into the object that was passed to the constructor.
 */
using ChartControl4;
using Common;
using System;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.ApplicationSettings
{
    public class ApplicationRecorderSettingsControl : UserControl
    {
        #region Fields

        /// <summary>
        /// The settings object given to the constructor. It is kept by reference, not copied, so
        /// GetProperties changes the caller's own instance.
        /// </summary>
        private TickerChartLive_Properties.clsApplicationProperties_RecorderSettings recorderSettings;

        #endregion

        #region Constructors

        /// <summary>
        /// Steps run in a fixed order: InitDesigner creates the controls that Translate and
        /// LoadProperties use, and Translate adds the list items that LoadProperties then selects
        /// by index.
        /// </summary>
        public ApplicationRecorderSettingsControl(clsApplicationProperties_RecorderSettings properties)
        {
            RuntimeProtection.Initialize();
            AutoScaleMode = AutoScaleMode.None;
            recorderSettings = properties;
            InitDesigner();
            Translate();
            LoadProperties();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Replaces the placeholder texts set in InitDesigner with translated texts, and fills both
        /// drop-down lists. Calling it twice would add each list item again, because Items.Add
        /// appends.
        /// </summary>
        private void Translate()
        {
            this.chk_UploadPublic.Text = TcTextTranslation.ArabizingFormText(EncodedStrings.Decode(1958162270 >> 1 ^ 979063279), 23);
            this.chk_AutoUpload.Text = TcTextTranslation.ArabizingFormText(EncodedStrings.Decode(2102383723 ^ 2102354897), 115);
            this.lbl_VideoQuailty.Text = TcTextTranslation.ArabizingFormText(EncodedStrings.Decode(1515596595 ^ 129796115 ^ 1575621786), 116);
            this.chk_UploadDuringMarket.Text = TcTextTranslation.ArabizingFormText(EncodedStrings.Decode(2086189940 ^ 2086145230), 117);
            this.lbl_UploadSpeed.Text = TcTextTranslation.ArabizingFormText(EncodedStrings.Decode(unchecked(1694578987 + 645036538) ^ -1955396449), 120);

            // The order of these three items must match the order of the VideoUploadingSpeed
            // values, because the list position and the enum value are converted into each other
            // by a plain cast.
            this.cmb_UploadSpeed.Items.Add(TcTextTranslation.ArabizingFormText(EncodedStrings.Decode(590435108 ^ -334067700 ^ -819499886), 121));
            this.cmb_UploadSpeed.Items.Add(TcTextTranslation.ArabizingFormText(EncodedStrings.Decode(unchecked(-(-72006433)) ^ 71961755), 122));
            this.cmb_UploadSpeed.Items.Add(TcTextTranslation.ArabizingFormText(EncodedStrings.Decode(-850146419 ^ -850166729), 123));

            // The same rule holds here for VideoRecordingQuailty: the first item added stands for
            // the enum value 0, the second for 1 and the third for 2.
            this.cmb_VideoQuailty.Items.Add(TcTextTranslation.ArabizingFormText(EncodedStrings.Decode(-407308164 ^ -407351354), 124));
            this.cmb_VideoQuailty.Items.Add(TcTextTranslation.ArabizingFormText(EncodedStrings.Decode(50855004 ^ 50809830), 125));
            this.cmb_VideoQuailty.Items.Add(TcTextTranslation.ArabizingFormText(EncodedStrings.Decode(603723631 << 2 ^ -1880036858), 126));

        }

        /// <summary>
        /// Copies each setting into its control. An enum is shown by casting it to an int and using
        /// that as the list position, so a quality whose value is 2 selects the third item. A value
        /// outside 0 to 2 has no item to select.
        /// </summary>
        private void LoadProperties()
        {
            this.chk_AutoUpload.Checked = this.recorderSettings.AutoUpload;
            this.chk_UploadPublic.Checked = this.recorderSettings.IsPublic;
            this.chk_UploadDuringMarket.Checked = this.recorderSettings.UploadDuringMarket;
            this.cmb_VideoQuailty.SelectedIndex = (int)this.recorderSettings.VideoQuailty;
            this.cmb_UploadSpeed.SelectedIndex = (int)this.recorderSettings.UploadSpeed;
        }

        #endregion

        #region Designer

        internal cntrl_PanleEx pnl_Main;
        internal FenvoVo.CustomControls.CustomCheckBox chk_AutoUpload;
        internal FenvoVo.CustomControls.CustomCheckBox chk_UploadDuringMarket;
        internal FenvoVo.CustomControls.CustomCheckBox chk_UploadPublic;
        internal FenvoVo.CustomControls.CustomLabel lbl_UploadSpeed;
        internal FenvoVo.CustomControls.CustomLabel lbl_VideoQuailty;
        internal FenvoVo.CustomControls.ComboBox.CustomComboBox cmb_VideoQuailty;
        internal FenvoVo.CustomControls.ComboBox.CustomComboBox cmb_UploadSpeed;

        /// <summary>
        /// Builds the layout by hand. The rows sit 38 pixels apart, starting at y = 20, and each
        /// drop-down list sits 2 pixels above its label so the two line up. Layout is suspended
        /// while properties are set, so the controls are not rearranged after every change.
        /// </summary>
        private void InitDesigner()
        {
            pnl_Main = new cntrl_PanleEx();
            chk_AutoUpload = new FenvoVo.CustomControls.CustomCheckBox();
            chk_UploadDuringMarket = new FenvoVo.CustomControls.CustomCheckBox();
            chk_UploadPublic = new FenvoVo.CustomControls.CustomCheckBox();
            lbl_UploadSpeed = new FenvoVo.CustomControls.CustomLabel();
            lbl_VideoQuailty = new FenvoVo.CustomControls.CustomLabel();
            // Both lists are created with a null argument to the custom constructor.
            cmb_VideoQuailty = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
            cmb_UploadSpeed = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
            pnl_Main.SuspendLayout();
            SuspendLayout();

            pnl_Main.Controls.Add(this.chk_AutoUpload);
            pnl_Main.Controls.Add(this.chk_UploadDuringMarket);
            pnl_Main.Controls.Add(this.lbl_UploadSpeed);
            pnl_Main.Controls.Add(this.lbl_VideoQuailty);
            pnl_Main.Controls.Add(this.cmb_VideoQuailty);
            pnl_Main.Controls.Add(this.cmb_UploadSpeed);
            pnl_Main.Controls.Add(this.chk_UploadPublic);
            // The panel fills the whole control, and its 580 by 430 size matches the size set for
            // the control itself at the end of this method.
            pnl_Main.Dock = DockStyle.Fill;
            pnl_Main.Location = new Point(0, 0);
            pnl_Main.Mirrored = false;
            pnl_Main.Name = EncodedStrings.Decode(-100347620 << 5 ^ 1083934994);
            pnl_Main.Size = new Size(580, 430);
            pnl_Main.TabIndex = 0;
            // 
            // chk_AutoUpload
            // 
            chk_AutoUpload.BackColor = Color.Transparent;
            chk_AutoUpload.Location = new Point(30, 20);
            chk_AutoUpload.Name = EncodedStrings.Decode(-1290911907 ^ -1290824213);
            chk_AutoUpload.Size = new Size(350, 21);
            chk_AutoUpload.TabIndex = 11;
            chk_AutoUpload.Text = EncodedStrings.Decode(unchecked(-1130630810 + -867392868) ^ -1997979932);
            chk_AutoUpload.UseVisualStyleBackColor = false;
            chk_AutoUpload.NonResizableFont = true;
            // 
            // chk_UploadDuringMarket
            // 
            chk_UploadDuringMarket.BackColor = Color.Transparent;
            chk_UploadDuringMarket.Location = new Point(30, 58);
            chk_UploadDuringMarket.Name = EncodedStrings.Decode(unchecked(-1978999510 + 1210888160) ^ -768203244);
            chk_UploadDuringMarket.Size = new Size(350, 21);
            chk_UploadDuringMarket.TabIndex = 14;
            chk_UploadDuringMarket.Text = EncodedStrings.Decode(-1391946383 ^ -1391903169);
            chk_UploadDuringMarket.UseVisualStyleBackColor = false;
            chk_UploadDuringMarket.NonResizableFont = true;
            // 
            // chk_UploadPublic
            // 
            chk_UploadPublic.Location = new Point(30, 96);
            chk_UploadPublic.Name = EncodedStrings.Decode(-176059267 << 3 ^ -1408382730);
            chk_UploadPublic.Size = new Size(350, 21);
            chk_UploadPublic.AutoSize = true;
            chk_UploadPublic.NonResizableFont = true;
            // 
            // lbl_VideoQuailty
            // 
            lbl_VideoQuailty.BackColor = Color.Transparent;
            lbl_VideoQuailty.Location = new Point(30, 136);
            lbl_VideoQuailty.Name = EncodedStrings.Decode(unchecked(-555537758 - -344161635) ^ -211352699);
            lbl_VideoQuailty.AutoSize = true;
            lbl_VideoQuailty.TabIndex = 14;
            lbl_VideoQuailty.Text = EncodedStrings.Decode(766298353 ^ 766337873);
            lbl_VideoQuailty.NonResizableFont = true;
            // 
            // cmb_VideoQuailty
            // 
            cmb_VideoQuailty.Location = new Point(GlobalFlags.IsArabic ? 130 : 165, 134);
            cmb_VideoQuailty.Name = EncodedStrings.Decode(-825697843 >> 3 ^ -103239425);
            // The list starts with no selection because its items are only added later by
            // Translate. LoadProperties then picks the real selection.
            cmb_VideoQuailty.SelectedIndex = -1;
            cmb_VideoQuailty.SelectedItem = null;
            cmb_VideoQuailty.Size = new Size(136, 23);
            cmb_VideoQuailty.TabIndex = 15;
            cmb_VideoQuailty.Text = EncodedStrings.Decode(unchecked(-(-1574807925)) ^ 1574759729);
            cmb_VideoQuailty.NonResizableFont = true;
            // 
            // lbl_UploadSpeed
            // 
            lbl_UploadSpeed.BackColor = Color.Transparent;
            lbl_UploadSpeed.Location = new Point(30, 174);
            lbl_UploadSpeed.Name = EncodedStrings.Decode(unchecked(-(-1574807925)) ^ 1574699765);
            lbl_UploadSpeed.AutoSize = true;
            lbl_UploadSpeed.TabIndex = 14;
            lbl_UploadSpeed.Text = EncodedStrings.Decode(1714443969 ^ -1988125224 ^ -280076201);
            lbl_UploadSpeed.NonResizableFont = true;
            // 
            // cmb_UploadSpeed
            // 
            cmb_UploadSpeed.Location = new Point(GlobalFlags.IsArabic ? 130 : 165, 172);
            cmb_UploadSpeed.Name = EncodedStrings.Decode(~1263060976 ^ -1263103031);
            cmb_UploadSpeed.SelectedIndex = -1;
            cmb_UploadSpeed.SelectedItem = null;
            cmb_UploadSpeed.Size = new Size(136, 23);
            cmb_UploadSpeed.TabIndex = 15;
            cmb_UploadSpeed.Text = EncodedStrings.Decode(-1290911907 ^ -1290831079);
            cmb_UploadSpeed.NonResizableFont = true;
            // 
            // ApplicationRecorderSettingsControl
            // 
            Controls.Add(pnl_Main);
            // The panel's layout is resumed and run at once, while the control's own layout is
            // resumed at the end of the method without forcing a pass.
            pnl_Main.ResumeLayout(false);
            pnl_Main.PerformLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            Name = EncodedStrings.Decode(unchecked(1481031353 + -2120149399) ^ -639205686);
            Size = new Size(580, 430);
            ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Writes the control values back into the shared settings object. The inverse of
        /// LoadProperties: each list's selected position is cast back to its enum. If a list has no
        /// selection, SelectedIndex is -1, and the cast stores -1, which is none of the three
        /// listed positions.
        /// </summary>
        public void GetProperties()
        {
            this.recorderSettings.AutoUpload = this.chk_AutoUpload.Checked;
            this.recorderSettings.IsPublic = this.chk_UploadPublic.Checked;
            this.recorderSettings.UploadDuringMarket = this.chk_UploadDuringMarket.Checked;
            this.recorderSettings.VideoQuailty = (VideoRecordingQuailty)this.cmb_VideoQuailty.SelectedIndex;
            this.recorderSettings.UploadSpeed = (VideoUploadingSpeed)this.cmb_UploadSpeed.SelectedIndex;
        }

        /// <summary>
        /// Lets the base class handle the change first, then switches the main panel to mirrored
        /// drawing.
        /// </summary>
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            this.pnl_Main.Mirrored = true;
        }
    }
}
