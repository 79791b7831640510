using System;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive.Views.Dialogs.RestoreScreenPropertiesToDefault;

namespace TickerChartLive.Views.Dialogs.Trading.TalsaTro.Properties_Window
{
    public class TalsaTroBuySellPropertiesDialog : CustomDialogBox
    {
        #region Private Fields

        private ApplyPropertiesTo applyProperties;

        private clsTalsaTroBuySellProperties properties;

        private bool isFloat;

        private CustomGroupBox grpWindowProperties;

        private CustomCheckBox chkKeepOpen;

        private CustomCheckBox chkNoSendingConfirmation;

        private CustomCheckBox chkShowDetailedCompanySummary;

        private CustomCheckBox chkShowMarketDepth;

        private CustomCheckBox chkRetireColumnLabels;

        private CustomComboBox cmboApplyPropertiesTo;

        private CustomButton btnOk;

        private CustomButton btnCancel;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Properties

        /// <summary>
        /// The "Apply properties to" user choosing.
        /// </summary>
        public ApplyPropertiesTo ApplyProperties
        {
            get { return applyProperties; }
            set { applyProperties = value; }
        }

        /// <summary>
        /// Get the buy/sell properties.
        /// </summary>
        public clsTalsaTroBuySellProperties Properties
        {
            get { return properties; }
        }

        #endregion

        #region Ctors

        /// <summary>
        /// Initialize an instance of TalsaTroBuySellPropertiesDialog.
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="isFloat"></param>
        public TalsaTroBuySellPropertiesDialog(clsTalsaTroBuySellProperties properties, bool isFloat)
        {
            #region Initialize Fields

            this.properties = properties;
            this.isFloat = isFloat;

            #endregion

            InitializeComponent();

            InitDesigner();

            ClientSize = new System.Drawing.Size(550, 260);

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;


            ApplyProperties = ApplyPropertiesTo.OnlyThisWindow;

            SetControlsText();
            SetControlsProperties();
            UpdateLayout();

            this.Load += TalsaTroBuySellPropertiesDialog_Load;
        }

        /// <summary>
        /// Initialize the dialog.
        /// </summary>
        private void InitDesigner()
        {
            #region Initialize Fields

            grpWindowProperties = new CustomGroupBox();
            chkKeepOpen = new CustomCheckBox();
            chkNoSendingConfirmation = new CustomCheckBox();
            chkRetireColumnLabels = new CustomCheckBox();
            chkShowDetailedCompanySummary = new CustomCheckBox();
            chkShowMarketDepth = new CustomCheckBox();
            cmboApplyPropertiesTo = new CustomComboBox();
            btnOk = new CustomButton();
            btnCancel = new CustomButton();

            #endregion

            SuspendLayout();

            #region grpWindowProperties

            grpWindowProperties.BackColor = System.Drawing.Color.Transparent;
            grpWindowProperties.FlatStyle = FlatStyle.Flat;
            grpWindowProperties.Location = new System.Drawing.Point(10, 39);
            grpWindowProperties.Size = new System.Drawing.Size(532, 168);
            grpWindowProperties.TabStop = false;

            #endregion

            #region keepOpen
            // 
            // keepOpen
            // 
            chkKeepOpen.BackColor = System.Drawing.Color.Transparent;
            chkKeepOpen.Location = new System.Drawing.Point(20, 15);
            chkKeepOpen.Size = new System.Drawing.Size(300, 22);
            chkKeepOpen.UseVisualStyleBackColor = false;
            chkKeepOpen.NonResizableFont = true;
            #endregion

            #region chkNoSendingConfirmation
            // 
            // chkNoSendingConfirmation
            // 
            chkNoSendingConfirmation.BackColor = System.Drawing.Color.Transparent;
            chkNoSendingConfirmation.Location = new System.Drawing.Point(20, this.chkKeepOpen.Bottom + 10); ;
            chkNoSendingConfirmation.Size = new System.Drawing.Size(300, 22);
            chkNoSendingConfirmation.UseVisualStyleBackColor = false;
            chkNoSendingConfirmation.NonResizableFont = true;

            chkNoSendingConfirmation.CheckedChanged += ChkWithNoConfirmationOrder_CheckedChanged;
            #endregion

            #region chkShowDetailedCompanySummary
            // 
            // chkShowDetailedCompanySummary
            // 
            chkShowDetailedCompanySummary.BackColor = System.Drawing.Color.Transparent;
            chkShowDetailedCompanySummary.Location = new System.Drawing.Point(20, this.chkNoSendingConfirmation.Bottom + 7);
            chkShowDetailedCompanySummary.Size = new System.Drawing.Size(300, 22);
            chkShowDetailedCompanySummary.UseVisualStyleBackColor = false;
            chkShowDetailedCompanySummary.NonResizableFont = true;

            chkShowDetailedCompanySummary.CheckedChanged += ChkShowDetailedCompanySummary_CheckedChanged;
            #endregion

            #region chkShowMarketDepth
            // 
            // chkShowMarketDepth
            // 
            chkShowMarketDepth.BackColor = System.Drawing.Color.Transparent;
            chkShowMarketDepth.Location = new System.Drawing.Point(20, this.chkShowDetailedCompanySummary.Bottom + 7);
            chkShowMarketDepth.Size = new System.Drawing.Size(300, 22);
            chkShowMarketDepth.UseVisualStyleBackColor = false;
            chkShowMarketDepth.NonResizableFont = true;
            #endregion

            #region chkRetireColumnLabels
            // 
            // chkRetireColumnLabels
            // 
            chkRetireColumnLabels.BackColor = System.Drawing.Color.Transparent;
            chkRetireColumnLabels.Location = new System.Drawing.Point(20, this.chkShowMarketDepth.Bottom + 7);
            chkRetireColumnLabels.Size = new System.Drawing.Size(300, 22);
            chkRetireColumnLabels.UseVisualStyleBackColor = false;
            chkRetireColumnLabels.NonResizableFont = true;
            #endregion

            #region cmboApplyPropertiesTo
            // 
            // cmboApplyPropertiesTo
            // 
            cmboApplyPropertiesTo.BackColor = System.Drawing.Color.Transparent;
            cmboApplyPropertiesTo.Location = new System.Drawing.Point(7, 224);
            cmboApplyPropertiesTo.SelectedIndex = -1;
            cmboApplyPropertiesTo.SelectedItem = null;
            cmboApplyPropertiesTo.Size = new System.Drawing.Size(288, 23);
            cmboApplyPropertiesTo.NonResizableFont = true;

            cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged);
            #endregion

            #region btnOk
            // 
            // btnOk
            // 
            btnOk.Location = new System.Drawing.Point(386, 225);
            btnOk.Size = new System.Drawing.Size(75, 22);
            btnOk.NonResizableFont = true;
            btnOk.Click += new System.EventHandler(BtnOk_Click);
            #endregion

            #region btnCancel
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(467, 225);
            btnCancel.Size = new System.Drawing.Size(75, 22);
            btnCancel.NonResizableFont = true;
            btnCancel.Click += new System.EventHandler(BtnCancel_Click);
            #endregion

            grpWindowProperties.Controls.Add(chkKeepOpen);
            grpWindowProperties.Controls.Add(chkNoSendingConfirmation);
            grpWindowProperties.Controls.Add(chkShowDetailedCompanySummary);
            grpWindowProperties.Controls.Add(chkShowMarketDepth);
            grpWindowProperties.Controls.Add(chkRetireColumnLabels);

            Controls.Add(grpWindowProperties);
            Controls.Add(cmboApplyPropertiesTo);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        /// <summary>
        /// Set controls translated text.
        /// </summary>
        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("تصنيف نافذة الايعاز", 0);
            chkKeepOpen.Text = TcTextTranslation.ArabizingFormText("إبقاء النافذة مفتوحة بعد إرسال الأمر", 1);
            chkNoSendingConfirmation.Text = TcTextTranslation.ArabizingFormText("إرسال الأوامر السريع دون تأكيد", 3);
            chkRetireColumnLabels.Text = TcTextTranslation.ArabizingFormText("العناوين التقاعدية لأعمدة الإدخال والرصيد", 2);

            chkShowDetailedCompanySummary.Text = TcTextTranslation.ArabizingFormText("عرض ملخص تفصيلي للشركة", 11);
            chkShowMarketDepth.Text = TcTextTranslation.ArabizingFormText("عرض عمق تتبع الأسعار", 39);

            btnOk.Text = TcTextTranslation.ArabizingFormText("موافق", 29);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("إلغاء", 30);
        }

        /// <summary>
        /// Set controls properties.
        /// </summary>
        private void SetControlsProperties()
        {
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.OnlyThisWindow), TcTextTranslation.ArabizingFormText("&هذه النافذة فقط", 39)));

            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.AllFloatingWindows), TcTextTranslation.ArabizingFormText("جميع النوافذ العائمة ", 40)));

            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem("Restore Screen Properties To Default", TcTextTranslation.ArabizingFormText("أستعادة خصائص الشاشة إلى الحالة الافتراضية", 88)));
        }

        /// <summary>
        /// Update the layout of controls.
        /// </summary>
        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                RightToLeft = RightToLeft.Yes;

                #region Mirror Controls
                ControlMirroringUtils.MirrorControls(new Control[] { grpWindowProperties, chkKeepOpen, chkNoSendingConfirmation, chkRetireColumnLabels, chkShowDetailedCompanySummary, chkShowMarketDepth, cmboApplyPropertiesTo, btnOk, btnCancel }, false, false);
                #endregion
            }
        }

        /// <summary>
        /// The load event of dialog, initialize controls properties.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TalsaTroBuySellPropertiesDialog_Load(object sender, EventArgs e)
        {
            cmboApplyPropertiesTo.SelectedIndex = 0;

            chkKeepOpen.Enabled = isFloat;
            chkKeepOpen.Checked = properties.KeepWindowOpenedAfterSendingOrder || !isFloat;
            chkNoSendingConfirmation.Checked = properties.FastOrderWithNoConfirmation;
            chkRetireColumnLabels.Checked = properties.ShowAdvancedOptions;
            chkShowDetailedCompanySummary.Checked = properties.ShowDetailedCompanySummary;
            chkShowMarketDepth.Checked = properties.ShowMarketDepth;
            chkShowMarketDepth.Enabled = properties.ShowDetailedCompanySummary;
        }

        /// <summary>
        /// This event handler is for the check box fast order without confirmation check.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChkWithNoConfirmationOrder_CheckedChanged(object sender, EventArgs e)
        {
            #region Check the changes
            if (properties.FastOrderWithNoConfirmation)
            {
                return;
            }

            if (!chkNoSendingConfirmation.Checked)
            {
                return;
            }
            #endregion

            #region Show the warning window

            // If the result is true then return no more.
            if (TalsaTroService.Instance.ShowFastOrderWarningMessage(this))
            {
                return;
            }
            #endregion

            #region Change to false
            chkNoSendingConfirmation.CheckedChanged -= ChkWithNoConfirmationOrder_CheckedChanged;
            chkNoSendingConfirmation.Checked = false;
            chkNoSendingConfirmation.CheckedChanged += ChkWithNoConfirmationOrder_CheckedChanged;
            #endregion
        }

        /// <summary>
        /// apply properties to user choose.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region Update the properties according to the user choosing

            if (cmboApplyPropertiesTo.SelectedIndex == 0)
            {
                ApplyProperties = ApplyPropertiesTo.OnlyThisWindow;
            }
            else if (cmboApplyPropertiesTo.SelectedIndex == 1)
            {
                ApplyProperties = ApplyPropertiesTo.AllFloatingWindows;
            }
            else
            {
                RestorePropertiestoDefaultDialog restorePropertiesDialog = new RestorePropertiestoDefaultDialog();

                if (restorePropertiesDialog.ShowDialog() != DialogResult.OK)
                {
                    ApplyProperties = ApplyPropertiesTo.OnlyThisWindow;

                    cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                    cmboApplyPropertiesTo.Refresh();
                }
                else
                {
                    this.properties = new clsTalsaTroBuySellProperties();

                    ApplyProperties = restorePropertiesDialog.ApplyProperties;

                    DialogResult = DialogResult.OK;
                    Close();
                }
            }

            #endregion

        }

        /// <summary>
        /// This event handler enables the market depth option according to the detailed company summary check.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChkShowDetailedCompanySummary_CheckedChanged(object sender, EventArgs e)
        {
            chkShowMarketDepth.Enabled = chkShowDetailedCompanySummary.Checked;
        }

        /// <summary>
        /// Event handler for btnOk click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            #region Update the properties

            properties.KeepWindowOpenedAfterSendingOrder = chkKeepOpen.Checked;
            properties.FastOrderWithNoConfirmation = chkNoSendingConfirmation.Checked;
            properties.ShowAdvancedOptions = chkRetireColumnLabels.Checked;
            properties.ShowDetailedCompanySummary = chkShowDetailedCompanySummary.Checked;
            properties.ShowMarketDepth = chkShowMarketDepth.Checked;

            #endregion

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Event handler for btnCancel click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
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
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
