namespace TickerChartLive.Views.Controls.ConditionalFormatting
{
    partial class ConditionalFormattingControl
    {
        internal FenvoVo.CustomControls.CustomGroupBox gbCondition;
        internal FenvoVo.CustomControls.CustomLabel lblPrintSetting;
        internal FenvoVo.CustomControls.CustomLabel lblChooseCondition;
        internal FenvoVo.CustomControls.CustomLabel lblConditionFormatName;
        internal FenvoVo.CustomControls.CustomTextBox txtConditionFormatName;
        internal FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel pnlConditions;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnAddCondition;
        internal FenvoVo.CustomControls.CustomHorizentalSeparator chsTitle;
        internal FenvoVo.CustomControls.CustomHorizentalSeparator chsSettings;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Size = new System.Drawing.Size(720, 533);
            this.MinimumSize = new System.Drawing.Size(509, 110);
            this.BackColor = System.Drawing.Color.Transparent;
        }

        #endregion

        #region myCode

        private void InitDesigner()
        {
            #region setting GroupBox

            this.gbCondition = new FenvoVo.CustomControls.CustomGroupBox();
            this.chsTitle = new FenvoVo.CustomControls.CustomHorizentalSeparator();
            this.chsSettings = new FenvoVo.CustomControls.CustomHorizentalSeparator();
            this.lblPrintSetting = new FenvoVo.CustomControls.CustomLabel();
            this.lblChooseCondition = new FenvoVo.CustomControls.CustomLabel();
            this.lblConditionFormatName = new FenvoVo.CustomControls.CustomLabel();
            this.txtConditionFormatName = new FenvoVo.CustomControls.CustomTextBox();
            this.txtConditionFormatName.TextBox_TextChanged += txtConditionFormatName_OnTextBoxTextChanged;

            this.btnAddCondition = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnAddCondition.Click += BtnAddCondition_Click;

            this.pnlConditions = new FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel();

            this.gbCondition.BackColor = System.Drawing.Color.Transparent;
            this.gbCondition.Controls.Add(this.lblPrintSetting);
            this.gbCondition.Controls.Add(this.lblChooseCondition);
            this.gbCondition.Controls.Add(this.lblConditionFormatName);
            this.gbCondition.Controls.Add(this.btnAddCondition);
            this.gbCondition.Controls.Add(this.pnlConditions);
            this.gbCondition.Controls.Add(this.txtConditionFormatName);
            this.gbCondition.Controls.Add(this.chsTitle);
            this.gbCondition.Controls.Add(this.chsSettings);

            this.gbCondition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbCondition.Location = new System.Drawing.Point(0, 0);
            this.gbCondition.Name = "GroupBox1";
            this.gbCondition.Size = new System.Drawing.Size(710, 533);
            this.gbCondition.TabIndex = 4;
            this.gbCondition.TabStop = false;
            this.gbCondition.Text = Resources_TCL.L_S_Caption_Conditional_Formatting;
            #endregion

            #region settings Label
            this.lblPrintSetting.AutoSize = true;
            this.lblPrintSetting.BackColor = System.Drawing.Color.Transparent;
            this.lblPrintSetting.Location = new System.Drawing.Point(10, 20);
            this.lblPrintSetting.Name = "Label2";
            this.lblPrintSetting.Size = new System.Drawing.Size(145, 18);
            this.lblPrintSetting.TabStop = false;
            this.lblPrintSetting.Text = Resources_TCL.Conditional_Format_Name_Label;
            this.lblPrintSetting.NonResizableFont = true;

            this.lblChooseCondition.AutoSize = true;
            this.lblChooseCondition.BackColor = System.Drawing.Color.Transparent;
            this.lblChooseCondition.Location = new System.Drawing.Point(10, 75);
            this.lblChooseCondition.Name = "Label3";
            this.lblChooseCondition.Size = new System.Drawing.Size(104, 18);
            this.lblChooseCondition.TabStop = false;
            this.lblChooseCondition.Text = Resources_TCL.D_PrintSettings_LBL_Background;
            this.lblChooseCondition.NonResizableFont = true;

            this.lblConditionFormatName.AutoSize = true;
            this.lblConditionFormatName.BackColor = System.Drawing.Color.Transparent;
            this.lblConditionFormatName.Location = new System.Drawing.Point(355, 75);
            this.lblConditionFormatName.Name = "Label5";
            this.lblConditionFormatName.Size = new System.Drawing.Size(104, 18);
            this.lblConditionFormatName.Text = Resources_TCL.Responce_Cat_ConditionCat_2_Format;
            this.lblConditionFormatName.NonResizableFont = true;
            this.lblConditionFormatName.TabStop = false;
            //
            // txtConditionFormatName
            // 
            this.txtConditionFormatName.HideSelection = true;
            this.txtConditionFormatName.Location = new System.Drawing.Point(160, 17);
            this.txtConditionFormatName.Name = "PrintTitle";
            this.txtConditionFormatName.SelectedText = "";
            this.txtConditionFormatName.SelectionLength = 0;
            this.txtConditionFormatName.SelectionStart = 0;
            this.txtConditionFormatName.Size = new System.Drawing.Size(280, 24);
            this.txtConditionFormatName.TabIndex = 5;
            this.txtConditionFormatName.NonResizableFont = true;
            // 
            // btnAddCondition
            // 
            this.btnAddCondition.Location = new System.Drawing.Point(600, 117);
            this.btnAddCondition.Name = "btnChooseCondition";
            this.btnAddCondition.Size = new System.Drawing.Size(100, 22);
            this.btnAddCondition.TabIndex = 21;
            this.btnAddCondition.NonResizableFont = true;

            this.pnlConditions.Location = new System.Drawing.Point(10, 107);
            this.pnlConditions.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pnlConditions.Name = "panel2";
            this.pnlConditions.Size = new System.Drawing.Size(690, 40);
            this.pnlConditions.TabIndex = 4;



            this.chsTitle.Location = new System.Drawing.Point(10, 65);
            this.chsTitle.Name = "CustomHorizentalSeparator1";
            this.chsTitle.Size = new System.Drawing.Size(690, 2);
            this.chsTitle.TabIndex = 29;
            this.chsTitle.BackColor = System.Drawing.Color.Black;

            this.chsSettings.Location = new System.Drawing.Point(10, 105);
            this.chsSettings.Name = "CustomHorizentalSeparator1";
            this.chsSettings.Size = new System.Drawing.Size(690, 2);
            this.chsSettings.TabIndex = 29;
            this.chsSettings.BackColor = System.Drawing.Color.Black;
            #endregion

            this.Controls.Add(this.gbCondition);

            this.gbCondition.ResumeLayout(false);
            this.gbCondition.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
