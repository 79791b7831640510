using System;
using System.Windows.Forms;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.SeldaBex.Properties_Window
{
    public class SeldaBexBuySellPropertiesDialog : FenvoVo.CustomControls.CustomDialogBox
    {
        //Instance variables
        private TickerChartLive_Properties.clsSeldaBexBuySellProperties _properties;
        private bool _isFloat;

        private FenvoVo.CustomControls.ComboBox.CustomComboBox _applyPropertiesTo_comboBox;
        private FenvoVo.CustomControls.CustomLabel _lblApplyPropertiesTo;
        private FenvoVo.CustomControls.CustomButton.CustomButton _btnOk;
        private FenvoVo.CustomControls.CustomButton.CustomButton _btnCancel;
        private FenvoVo.CustomControls.CustomGroupBox _gboxCaption;
        private FenvoVo.CustomControls.CustomCheckBox _chkWithNoConfirmationOrder;
        private FenvoVo.CustomControls.CustomLabel _lblKeepRecentIndicatorsIn;
        private FenvoVo.CustomControls.CustomCheckBox _chkKeepWindowOpened;
        private FenvoVo.CustomControls.CustomCheckBox _chkKeepCurrentPriceAndQuantityValues;
        private FenvoVo.CustomControls.CustomCheckBox _chkShowAdvancedOptions;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Apply properties to option.
        /// </summary>
        public TickerChartLive_Properties.ApplyPropertiesTo ApplyProperties
        {
            get
            {
                return (TickerChartLive_Properties.ApplyPropertiesTo)Enum.Parse(typeof(TickerChartLive_Properties.ApplyPropertiesTo), ((Common.ExtendedComboBoxItem)this._applyPropertiesTo_comboBox.SelectedItem).ItemValue);
            }
        }

        /// <summary>
        /// Show properties
        /// </summary>
        public TickerChartLive_Properties.clsSeldaBexBuySellProperties Properties
        {
            get
            {
                return this._properties;
            }
        }

        public SeldaBexBuySellPropertiesDialog(TickerChartLive_Properties.clsSeldaBexBuySellProperties properties, bool isFloat)
        {
            this._isFloat = isFloat;

            this.InitializeComponent();

            base.ClientSize = new System.Drawing.Size(710, 290);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);

            this.InitDesigner();

            this.IsResizable = false;

            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            this._properties = properties;

            this.SetControlsDirection();
            this.SetControlsText();
            this.setControlsProperties();
            this.UpdateLayout();

            this.Load += new EventHandler(this.frm_Properties_SeldaBex_BuySell_Load);
        }

        /// <summary>
        /// Initialize the designer components.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                this._applyPropertiesTo_comboBox = new FenvoVo.CustomControls.ComboBox.CustomComboBox((System.Drawing.Font)null);
                this._lblApplyPropertiesTo = new FenvoVo.CustomControls.CustomLabel();
                this._btnOk = new FenvoVo.CustomControls.CustomButton.CustomButton();
                this._btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
                this._gboxCaption = new FenvoVo.CustomControls.CustomGroupBox();
                this._chkWithNoConfirmationOrder = new FenvoVo.CustomControls.CustomCheckBox();
                this._lblKeepRecentIndicatorsIn = new FenvoVo.CustomControls.CustomLabel();
                this._chkKeepWindowOpened = new FenvoVo.CustomControls.CustomCheckBox();
                this._chkKeepCurrentPriceAndQuantityValues = new FenvoVo.CustomControls.CustomCheckBox();
                this._chkShowAdvancedOptions = new FenvoVo.CustomControls.CustomCheckBox();
                this.SuspendLayout();
                //
                // _applyPropertiesTo_comboBox
                //
                this._applyPropertiesTo_comboBox.BackColor =  System.Drawing.Color.Transparent;
                this._applyPropertiesTo_comboBox.Location = new System.Drawing.Point(141, 256);
                this._applyPropertiesTo_comboBox.Name = "_applyPropertiesTo_comboBox";
                this._applyPropertiesTo_comboBox.SelectedIndex = -1;
                this._applyPropertiesTo_comboBox.SelectedItem = null;
                this._applyPropertiesTo_comboBox.Size = new System.Drawing.Size(288, 23);
                this._applyPropertiesTo_comboBox.TabIndex = 15;
                this._applyPropertiesTo_comboBox.NonResizableFont = true;
                // 
                // _lblApplyPropertiesTo
                // 
                this._lblApplyPropertiesTo.AutoSize = true;
                this._lblApplyPropertiesTo.BackColor =  System.Drawing.Color.Transparent;
                this._lblApplyPropertiesTo.Location = new System.Drawing.Point(7, 258);
                this._lblApplyPropertiesTo.Name = "_lblApplyPropertiesTo";
                this._lblApplyPropertiesTo.Size = new System.Drawing.Size(128, 18);
                this._lblApplyPropertiesTo.TabIndex = 14;
                this._lblApplyPropertiesTo.Text = "label2";
                this._lblApplyPropertiesTo.NonResizableFont = true;
                //
                // _btnOk
                //
                this._btnOk.Text = "btnOk";
                this._btnOk.Location = new System.Drawing.Point(546, 255);
                this._btnOk.Name = "_btnOk";
                this._btnOk.Size = new System.Drawing.Size(75, 22);
                this._btnOk.TabIndex = 13;
                this._btnOk.Click += new System.EventHandler(this.btnOK_Click);
                this._btnOk.NonResizableFont = true;
                //
                // _btnCancel
                //
                this._btnCancel.Text = "btnCancel";
                this._btnCancel.Location = new System.Drawing.Point(627, 255);
                this._btnCancel.Name = "_btnCancel";
                this._btnCancel.Size = new System.Drawing.Size(75, 22);
                this._btnCancel.TabIndex = 12;
                this._btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
                this._btnCancel.NonResizableFont = true;
                // 
                // caption
                // 
                this._gboxCaption.BackColor =  System.Drawing.Color.Transparent;
                this._gboxCaption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this._gboxCaption.Location = new System.Drawing.Point(10, 39);
                this._gboxCaption.Margin = new System.Windows.Forms.Padding(0);
                this._gboxCaption.Name = "_gboxCaption";
                this._gboxCaption.Padding = new System.Windows.Forms.Padding(0);
                this._gboxCaption.Size = new System.Drawing.Size(692, 200);
                this._gboxCaption.TabIndex = 11;
                this._gboxCaption.TabStop = false;
                this._gboxCaption.Text = "Caption";
                // 
                // _chkWithNoConfirmationOrder
                // 
                this._chkWithNoConfirmationOrder = new FenvoVo.CustomControls.CustomCheckBox();
                this._chkWithNoConfirmationOrder.BackColor =  System.Drawing.Color.Transparent;
                this._chkWithNoConfirmationOrder.Location = new System.Drawing.Point(15, 20);
                this._chkWithNoConfirmationOrder.Name = "_chkWithNoConfirmationOrder";
                this._chkWithNoConfirmationOrder.Size = new System.Drawing.Size(300, 22);
                this._chkWithNoConfirmationOrder.TabIndex = 1;
                this._chkWithNoConfirmationOrder.UseVisualStyleBackColor =  false;
                this._chkWithNoConfirmationOrder.NonResizableFont = true;
                // 
                // _lblKeepRecentIndicatorsIn
                // 
                this._lblKeepRecentIndicatorsIn = new FenvoVo.CustomControls.CustomLabel();
                this._lblKeepRecentIndicatorsIn.AutoSize = true;
                this._lblKeepRecentIndicatorsIn.BackColor =  System.Drawing.Color.Transparent;
                this._lblKeepRecentIndicatorsIn.Location = new System.Drawing.Point(15, 52);
                this._lblKeepRecentIndicatorsIn.Size = new System.Drawing.Size(128, 18);
                this._lblKeepRecentIndicatorsIn.TabIndex = 14;
                this._lblKeepRecentIndicatorsIn.NonResizableFont = true;
                // 
                // _chkKeepWindowOpened
                // 
                this._chkKeepWindowOpened.BackColor =  System.Drawing.Color.Transparent;
                this._chkKeepWindowOpened.Location = new System.Drawing.Point(35, 80);
                this._chkKeepWindowOpened.Size = new System.Drawing.Size(300, 22);
                this._chkKeepWindowOpened.TabIndex = 2;
                this._chkKeepWindowOpened.UseVisualStyleBackColor =  false;
                this._chkKeepWindowOpened.NonResizableFont = true;
                this._chkKeepWindowOpened.CheckedChanged += new System.EventHandler(this.chkKeepWindowOpened_CheckedChanged);
                // 
                // _chkKeepCurrentPriceAndQuantityValues
                // 
                this._chkKeepCurrentPriceAndQuantityValues = new FenvoVo.CustomControls.CustomCheckBox();
                this._chkKeepCurrentPriceAndQuantityValues.BackColor =  System.Drawing.Color.Transparent;
                this._chkKeepCurrentPriceAndQuantityValues.Location = new System.Drawing.Point(35, 107);
                this._chkKeepCurrentPriceAndQuantityValues.Size = new System.Drawing.Size(300, 22);
                this._chkKeepCurrentPriceAndQuantityValues.TabIndex = 3;
                this._chkKeepCurrentPriceAndQuantityValues.UseVisualStyleBackColor =  false;
                this._chkKeepCurrentPriceAndQuantityValues.NonResizableFont = true;
                // 
                // _chkShowAdvancedOptions
                // 
                this._chkShowAdvancedOptions.BackColor =  System.Drawing.Color.Transparent;
                this._chkShowAdvancedOptions.Location = new System.Drawing.Point(15, 144);
                this._chkShowAdvancedOptions.Size = new System.Drawing.Size(300, 22);
                this._chkShowAdvancedOptions.TabIndex = 4;
                this._chkShowAdvancedOptions.UseVisualStyleBackColor =  false;
                this._chkShowAdvancedOptions.NonResizableFont = true;
                //
                // Add Controls
                //
                this._gboxCaption.Controls.Add(this._chkWithNoConfirmationOrder);
                this._gboxCaption.Controls.Add(this._lblKeepRecentIndicatorsIn);
                this._gboxCaption.Controls.Add(this._chkKeepWindowOpened);
                this._gboxCaption.Controls.Add(this._chkKeepCurrentPriceAndQuantityValues);
                this._gboxCaption.Controls.Add(this._chkShowAdvancedOptions);

                this.Controls.Add(this._applyPropertiesTo_comboBox);
                this.Controls.Add(this._lblApplyPropertiesTo);
                this.Controls.Add(this._btnOk);
                this.Controls.Add(this._btnCancel);
                this.Controls.Add(this._gboxCaption);

                this.ResumeLayout(false);
                this.PerformLayout();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Set the controls direction
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Set the controls text
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                //Set the title text
                this.TitleText = TcTextTranslation.ArabizingFormText("Buy/Sell", 0);

                //Set the items text
                _chkWithNoConfirmationOrder.Text = TcTextTranslation.ArabizingFormText("Make it a one click trade (No order confirmation)", 1);
                _lblKeepRecentIndicatorsIn.Text = TcTextTranslation.ArabizingFormText("Keep recent indicators in: ", 2);
                _chkKeepWindowOpened.Text = TcTextTranslation.ArabizingFormText("Window Picker", 3);
                _chkKeepCurrentPriceAndQuantityValues.Text = TcTextTranslation.ArabizingFormText("Keep current price and quantity values", 4);
                _chkShowAdvancedOptions.Text = TcTextTranslation.ArabizingFormText("Show advanced options", 5);

                _lblApplyPropertiesTo.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Apply properties to: ", 38);
                _btnOk.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("OK", 29);
                _btnCancel.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Cancel", 30);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Set the controls properties, like items, and linking events.
        /// </summary>
        private void setControlsProperties()
        {
            try
            {
                //comboBox
                this._applyPropertiesTo_comboBox.Items.Add(new Common.ExtendedComboBoxItem(TickerChartLive_Properties.ApplyPropertiesTo.AssignedToWindow.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Assigned window", 39)));
                this._applyPropertiesTo_comboBox.Items.Add(new Common.ExtendedComboBoxItem(TickerChartLive_Properties.ApplyPropertiesTo.AllExistingChartWindows.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("All open windows", 40)));
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Update the layout
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    this._gboxCaption.Location = new System.Drawing.Point(this.Width - this._gboxCaption.Size.Width - this._gboxCaption.Location.X, this._gboxCaption.Location.Y);
                    this._chkWithNoConfirmationOrder.Location = new System.Drawing.Point(this._gboxCaption.Width - this._chkWithNoConfirmationOrder.Size.Width - this._chkWithNoConfirmationOrder.Location.X, this._chkWithNoConfirmationOrder.Location.Y);
                    this._lblKeepRecentIndicatorsIn.Location = new System.Drawing.Point(this._gboxCaption.Width - this._lblKeepRecentIndicatorsIn.Size.Width - this._lblKeepRecentIndicatorsIn.Location.X, this._lblKeepRecentIndicatorsIn.Location.Y);
                    this._chkKeepWindowOpened.Location = new System.Drawing.Point(this._gboxCaption.Width - this._chkKeepWindowOpened.Size.Width - this._chkKeepWindowOpened.Location.X, this._chkKeepWindowOpened.Location.Y);
                    this._chkKeepCurrentPriceAndQuantityValues.Location = new System.Drawing.Point(this._gboxCaption.Width - this._chkKeepCurrentPriceAndQuantityValues.Size.Width - this._chkKeepCurrentPriceAndQuantityValues.Location.X, this._chkKeepCurrentPriceAndQuantityValues.Location.Y);
                    this._chkShowAdvancedOptions.Location = new System.Drawing.Point(this._gboxCaption.Width - this._chkShowAdvancedOptions.Size.Width - this._chkShowAdvancedOptions.Location.X, this._chkShowAdvancedOptions.Location.Y);
                    this._lblApplyPropertiesTo.Location = new System.Drawing.Point(this.Width - this._lblApplyPropertiesTo.Size.Width - this._lblApplyPropertiesTo.Location.X, this._lblApplyPropertiesTo.Location.Y);
                    this._applyPropertiesTo_comboBox.Location = new System.Drawing.Point(this.Width - this._applyPropertiesTo_comboBox.Size.Width - this._applyPropertiesTo_comboBox.Location.X, this._applyPropertiesTo_comboBox.Location.Y);
                    this._btnOk.Location = new System.Drawing.Point(this.Width - this._btnOk.Size.Width - this._btnOk.Location.X, this._btnOk.Location.Y);
                    this._btnCancel.Location = new System.Drawing.Point(this.Width - this._btnCancel.Size.Width - this._btnCancel.Location.X, this._btnCancel.Location.Y);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #region Events
        private void frm_Properties_SeldaBex_BuySell_Load(object sender, EventArgs e)
        {
            try
            {
                this._applyPropertiesTo_comboBox.SelectedIndex = 0;

                this._chkKeepWindowOpened.Enabled = this._isFloat;
                this._chkWithNoConfirmationOrder.Checked = this._properties.WithNoConfirmationOrder;
                this._chkKeepWindowOpened.Checked = this._properties.KeepWindowOpened || (!this._isFloat);
                this._chkKeepCurrentPriceAndQuantityValues.Checked = this._properties.KeepCurrentPriceAndQuantityValues;
                this._chkShowAdvancedOptions.Checked = this._properties.ShowAdvancedOptions;
                this._chkKeepCurrentPriceAndQuantityValues.Enabled = this._chkKeepWindowOpened.Checked;
                if (!this._chkKeepCurrentPriceAndQuantityValues.Enabled)
                {
                    this._chkKeepCurrentPriceAndQuantityValues.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void chkKeepWindowOpened_CheckedChanged(object sender, EventArgs e)
        {
            this._chkKeepCurrentPriceAndQuantityValues.Enabled = this._chkKeepWindowOpened.Checked;
            if (!this._chkKeepCurrentPriceAndQuantityValues.Enabled) this._chkKeepCurrentPriceAndQuantityValues.Checked = false;
        }

        /// <summary>
        /// Ok button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //Save the properties
            this._properties.WithNoConfirmationOrder = this._chkWithNoConfirmationOrder.Checked;
            this._properties.KeepWindowOpened = this._chkKeepWindowOpened.Checked;
            this._properties.KeepCurrentPriceAndQuantityValues = this._chkKeepCurrentPriceAndQuantityValues.Checked;
            this._properties.ShowAdvancedOptions = this._chkShowAdvancedOptions.Checked;

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancel button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Properties_SeldaBex_BuySell";
        }

        #endregion
    }
}
