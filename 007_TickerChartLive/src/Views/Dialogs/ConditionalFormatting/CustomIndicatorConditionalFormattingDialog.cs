/*
 * Shows a fixed-size dialog for editing the list of formatting conditions of a custom indicator,
 * passed in and out through ConditionFormats. The constructor builds the condition control and two
 * buttons, sets localized text, mirrors positions for Arabic and hooks Load. On Load, any supplied
 * conditions replace the panel's rows, one row per item. OK reads the rows back into a new list
 * and sets DialogResult to OK, while Cancel sets Cancel and leaves the list as it was. Nothing is
 * stored elsewhere; the caller reads ConditionFormats after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Common;

using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ConditionalFormatting;

namespace TickerChartLive.Views.Dialogs.ConditionalFormatting
{
    public class CustomIndicatorConditionalFormattingDialog : FenvoVo.CustomControls.CustomDialogBox
    {
        /// <summary>
        /// Serves as both input and output: set it before the form loads to prefill the rows; a
        /// successful OK replaces it with a fresh list.
        /// </summary>
        private List<CustomIndicatorFormatInfo> conditionFormats;
        private FenvoVo.CustomControls.CustomButton.CustomButton custFullBtnOK;
        private FenvoVo.CustomControls.CustomButton.CustomButton custCancelBtn;
        private CustomIndicatorConditionalFormattingControl customIndicatorConditionalFormattingControl;

        public List<CustomIndicatorFormatInfo> ConditionFormats
        {
            get { return conditionFormats; }
            set { conditionFormats = value; }
        }

        /// <summary>
        /// InitDesigner must run before SetControlsText and UpdateLayout, because both use the
        /// buttons it creates.
        /// </summary>
        public CustomIndicatorConditionalFormattingDialog()
        {
            this.InitializeComponent();
            this.InitDesigner();

            base.IsResizable = false;
            base.ShowMaxButton = false;
            base.ShowMinButton = false;

            this.SetControlsText();
            this.UpdateLayout();

            this.Load += this.Frm_CustomIndicatorConditionalFormatting_Load;
        }

        /// <summary>
        /// Places the condition control and the OK and Cancel buttons at fixed positions for a
        /// 740-wide form; their text is set afterwards by SetControlsText.
        /// </summary>
        private void InitDesigner()
        {
            this.customIndicatorConditionalFormattingControl = new CustomIndicatorConditionalFormattingControl();
            this.custFullBtnOK = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.custCancelBtn = new FenvoVo.CustomControls.CustomButton.CustomButton();

            this.SuspendLayout();

            //btnCancel
            this.custCancelBtn.Location = new System.Drawing.Point(650, 595);
            this.custCancelBtn.Size = new System.Drawing.Size(75, 22);
            this.custCancelBtn.NonResizableFont = true;
            this.custCancelBtn.Click += BtnCancel_Click;

            //btnOK
            this.custFullBtnOK.Location = new System.Drawing.Point(560, 595);
            this.custFullBtnOK.Size = new System.Drawing.Size(75, 22);
            this.custFullBtnOK.NonResizableFont = true;
            this.custFullBtnOK.Click += BtnOK_Click;

            //conditionalFormattingControl1
            this.customIndicatorConditionalFormattingControl.BackColor = System.Drawing.Color.Transparent;
            this.customIndicatorConditionalFormattingControl.Size = new System.Drawing.Size(710, 533);
            this.customIndicatorConditionalFormattingControl.Location = new System.Drawing.Point(15, 40);

            //Control
            this.Controls.Add(this.customIndicatorConditionalFormattingControl);
            this.Controls.Add(this.custFullBtnOK);
            this.Controls.Add(this.custCancelBtn);
            //
            this.ResumeLayout();
            this.PerformLayout();
        }

        private void SetControlsText()
        {
            this.TitleText = TcTextTranslation.ArabizingFormText("مخطط مخصص التنسيق", 37);
            this.custFullBtnOK.Text = TcTextTranslation.ArabizingFormText("حسنا", 10);
            this.custCancelBtn.Text = TcTextTranslation.ArabizingFormText("إلغاء", 11);
        }

        /// <summary>
        /// Sets right-to-left and mirrors each direct child's X within the form width, keeping Y.
        /// With Width 740 the condition control at X 15 and 710 wide stays at 740 − 710 − 15 = 15,
        /// OK at 560 moves to 105, and Cancel at 650 moves to 15.
        /// </summary>
        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                foreach (System.Windows.Forms.Control eachControl in this.Controls)
                {
                    eachControl.Location = new System.Drawing.Point(this.Width - eachControl.Size.Width - eachControl.Location.X,
                        eachControl.Location.Y);
                }
            }
        }

        /// <summary>
        /// A null or empty ConditionFormats leaves the panel's initial rows untouched. Otherwise
        /// the rows are cleared and one row is added per item, each added to the control before its
        /// data is set.
        /// </summary>
        private void Frm_CustomIndicatorConditionalFormatting_Load(object sender, EventArgs e)
        {
            if (this.ConditionFormats != null && this.ConditionFormats.Count > 0)
            {
                this.customIndicatorConditionalFormattingControl.stPanelFormatConditions.Controls.Clear();
                foreach (CustomIndicatorFormatInfo eachCondition in this.ConditionFormats)
                {
                    CustomIndicatorSingleConditionControl tmpSingleCondition = new CustomIndicatorSingleConditionControl();
                    this.customIndicatorConditionalFormattingControl.AddCondition(tmpSingleCondition);
                    tmpSingleCondition.SetData(eachCondition);
                }
            }
        }

        /// <summary>
        /// Shows an error box and stops if there are no rows, or if the first row's GetData returns
        /// null. A null from any later row only drops that row from the result.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (this.customIndicatorConditionalFormattingControl.stPanelFormatConditions.Controls.Count == 0)
            {
                MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ", 0),
                @"", TcTextTranslation.ArabizingFormText("يجب إضافة شرط واحد على الأقل.", 19)), this);
                return;
            }
            List<CustomIndicatorFormatInfo> tmpConditions = new List<CustomIndicatorFormatInfo>();

            for (int i = 0; i < this.customIndicatorConditionalFormattingControl.stPanelFormatConditions.Controls.Count; i++)
            {
                CustomIndicatorFormatInfo eachCondition =
                   (this.customIndicatorConditionalFormattingControl.stPanelFormatConditions.Controls[i] as CustomIndicatorSingleConditionControl).GetData();
                if (eachCondition != null)
                {
                    tmpConditions.Add(eachCondition);
                }
                else
                {
                    if (i == 0)
                    {
                        MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ", 0),
                  @"", TcTextTranslation.ArabizingFormText("معايير غير صالحة.", 15)), this);
                        return;
                    }
                }
            }

            // The caller's list is replaced, not edited, so a reference to the old list taken
            // before the dialog opened keeps its old contents.
            this.ConditionFormats = tmpConditions;

            // When the dialog is shown with ShowDialog, setting DialogResult ends that call and
            // returns OK without an explicit Close.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Ends a modal ShowDialog call with Cancel; ConditionFormats keeps whatever the caller
            // supplied.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(740, 628);
        }

        #endregion Component Designer generated code
    }
}
