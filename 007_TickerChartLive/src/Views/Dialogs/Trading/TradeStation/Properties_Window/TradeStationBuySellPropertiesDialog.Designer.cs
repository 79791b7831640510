using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.Trading.TradeStation.Properties_Window
{
    public class TradeStationBuySellPropertiesDialog : CustomDialogBox
    {
        private ApplyPropertiesTo applyPropertiesTo = ApplyPropertiesTo.ThisScreen;
        private TradeStationBuySellProperties buySellProperties;
        private bool isFloat;
        private CustomGroupBox groupBox4;
        private CustomCheckBox cboxWithNoConfirmation;
        private CustomCheckBox cboxKeepWindowOpened;
        private CustomCheckBox cboxShowAdvancedOptions;
        private CustomComboBox CmboApplyPropertiesTo;
        private CustomButton btnOK;
        private CustomButton btnCancel;
        private System.ComponentModel.IContainer components;
        public ApplyPropertiesTo ApplyProperties
        {
            get { return applyPropertiesTo; }
            set { applyPropertiesTo = value; }
        }
        public TradeStationBuySellProperties Properties => buySellProperties;

        public TradeStationBuySellPropertiesDialog(TradeStationBuySellProperties properties, bool isFloat)
        {
            this.isFloat = isFloat;
            this.InitializeComponent();
            this.ClientSize = new Size(550, 190);
            this.MaximumSize = new Size(1920, 1040);
            this.InitDesigner();
            base.IsResizable = false;
            base.ShowMaxButton = false;
            base.ShowMinButton = false;
            this.buySellProperties = properties;
            this.ApplyProperties = ApplyPropertiesTo.ThisScreen;
            this.SetControlsDirection();
            this.SetControlsText();
            this.setControlsProperties();
            this.UpdateLayout();
            this.Load += this.frm_Properties_TradeStation_BuySell_Load;
        }

        private void InitDesigner()
        {
            this.groupBox4 = new CustomGroupBox();
            this.cboxWithNoConfirmation = new CustomCheckBox();
            this.cboxKeepWindowOpened = new CustomCheckBox();
            this.CmboApplyPropertiesTo = new CustomComboBox((Font)null);
            this.btnOK = new CustomButton();
            this.btnOK.Click += this.btnOK_Click;
            this.btnCancel = new CustomButton();
            this.btnCancel.Click += this.btnCancel_Click;
            this.cboxShowAdvancedOptions = new CustomCheckBox();
            this.SuspendLayout();
            //
            //groupBox4
            //
            this.groupBox4.BackColor = Color.Transparent;
            this.groupBox4.FlatStyle = FlatStyle.Flat;
            this.groupBox4.Location = new Point(10, 39);
            this.groupBox4.Margin = new Padding(0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new Padding(0);
            this.groupBox4.Size = new Size(532, 100);
            this.groupBox4.TabIndex = 11;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = @"                         ";
            //
            //cbox_WitNoConfiramtion
            //
            this.cboxWithNoConfirmation.BackColor = Color.Transparent;
            this.cboxWithNoConfirmation.Location = new Point(20, 15);
            this.cboxWithNoConfirmation.Size = new Size(300, 22);
            this.cboxWithNoConfirmation.TabIndex = 0;
            this.cboxWithNoConfirmation.UseVisualStyleBackColor = false;
            this.cboxWithNoConfirmation.NonResizableFont = true;
            //
            //cbox_KeepWindowsOpened
            //
            this.cboxKeepWindowOpened.BackColor = Color.Transparent;
            this.cboxKeepWindowOpened.Location = new Point(20, 42);
            this.cboxKeepWindowOpened.Size = new Size(300, 22);
            this.cboxKeepWindowOpened.TabIndex = 1;
            this.cboxKeepWindowOpened.UseVisualStyleBackColor = false;
            this.cboxKeepWindowOpened.NonResizableFont = true;
            //
            //cbox_ShowAdvancedOptions
            //
            this.cboxShowAdvancedOptions.BackColor = Color.Transparent;
            this.cboxShowAdvancedOptions.Location = new Point(20, 69);
            this.cboxShowAdvancedOptions.Size = new Size(300, 22);
            this.cboxShowAdvancedOptions.TabIndex = 2;
            this.cboxShowAdvancedOptions.UseVisualStyleBackColor = false;
            this.cboxShowAdvancedOptions.NonResizableFont = true;
            //
            //groupBox4
            //
            this.groupBox4.Controls.Add(this.cboxWithNoConfirmation);
            this.groupBox4.Controls.Add(this.cboxKeepWindowOpened);
            this.groupBox4.Controls.Add(this.cboxShowAdvancedOptions);
            //
            //CmboApplyPropertiesTo
            //
            this.CmboApplyPropertiesTo.BackColor = Color.Transparent;
            this.CmboApplyPropertiesTo.Location = new Point(7, 156);
            this.CmboApplyPropertiesTo.Name = "CmboApplyPropertiesTo";
            this.CmboApplyPropertiesTo.SelectedIndex = -1;
            this.CmboApplyPropertiesTo.SelectedItem = null;
            this.CmboApplyPropertiesTo.Size = new Size(288, 23);
            this.CmboApplyPropertiesTo.TabIndex = 15;
            this.CmboApplyPropertiesTo.NonResizableFont = true;
            this.CmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += this.CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;
            //
            //btnOK
            //
            this.btnOK.Location = new Point(386, 155);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 22);
            this.btnOK.TabIndex = 13;
            this.btnOK.NonResizableFont = true;
            //
            //btnCancel
            //
            this.btnCancel.Location = new Point(467, 155);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 22);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.NonResizableFont = true;
            //
            //Form_Properties_TradeStation_BuySell
            //
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.CmboApplyPropertiesTo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic == false)
                return;
            this.RightToLeft = RightToLeft.Yes;
        }
        private void SetControlsText()
        {
            this.TitleText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("BuySellProperties", 0);
            this.cboxWithNoConfirmation.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Don't confirm the order before sending", 11);
            this.cboxKeepWindowOpened.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Keep the window opened after sending orders", 3);
            this.cboxShowAdvancedOptions.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Show advanced options by default", 5);
            this.btnOK.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(@"OK", 29);
            this.btnCancel.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(@"Cancel", 30);
        }
        private void setControlsProperties()
        {
            this.CmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.ThisScreen), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("This Screen", 39)));
            this.CmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.AllScreens), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("All Screens", 40)));
            this.CmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem("", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Restore Screen Properties To Default...", 88)));
            this.CmboApplyPropertiesTo.SelectedIndex = 0;
        }
        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic == false)
                return;
            ControlMirroringUtils.MirrorControls(new Control[]
            {
                this.groupBox4, this.cboxWithNoConfirmation, this.cboxKeepWindowOpened, this.cboxShowAdvancedOptions, this.CmboApplyPropertiesTo, this.btnOK, this.btnCancel
            }, false, false);
        }
        private void frm_Properties_TradeStation_BuySell_Load(object sender, EventArgs e)
        {
            this.cboxKeepWindowOpened.Enabled = this.isFloat;
            this.cboxKeepWindowOpened.Checked = this.buySellProperties.KeepWindowOpenedAfterSendingOrder || this.isFloat == false;
            this.cboxWithNoConfirmation.Checked = this.buySellProperties.WithNoConfirmationOrder;
            this.cboxShowAdvancedOptions.Checked = this.buySellProperties.ShowAdvancedOptions;
        }
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.CmboApplyPropertiesTo.SelectedIndex == 0)
            {
                this.ApplyProperties = ApplyPropertiesTo.ThisScreen;
            }
            else
            {
                if (this.CmboApplyPropertiesTo.SelectedIndex != 1)
                {
                    var dialog = new Views.Dialogs.RestoreScreenPropertiesToDefault.RestorePropertiestoDefaultDialog();
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        this.ApplyProperties = ApplyPropertiesTo.ThisScreen;
                        this.CmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                        this.CmboApplyPropertiesTo.Refresh();
                    }
                    else
                    {
                        TradeStationBuySellProperties defaultProperties = new TradeStationBuySellProperties();
                        buySellProperties = defaultProperties;
                        this.ApplyProperties = dialog.ApplyProperties;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
                else
                {
                    this.ApplyProperties = ApplyPropertiesTo.AllScreens;
                }
            }
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.buySellProperties.WithNoConfirmationOrder = this.cboxWithNoConfirmation.Checked;
            this.buySellProperties.KeepWindowOpenedAfterSendingOrder = this.cboxKeepWindowOpened.Checked;
            this.buySellProperties.ShowAdvancedOptions = this.cboxShowAdvancedOptions.Checked;
            this.DialogResult = DialogResult.OK;
        }
        private void btnCancel_Click(object sender, EventArgs e) => this.DialogResult = DialogResult.Cancel;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Form_Properties_TradeStation_BuySell";
        }
    }
}
