using System.Windows.Forms;

using Common;

using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ConditionalFormatting;

namespace TickerChartLive.Views.Dialogs.ConditionalFormatting
{
    partial class AddNewConditionalFormattingDialog
    {
        internal FenvoVo.CustomControls.CustomButton.CustomButton custFullBtnAdd;
        internal FenvoVo.CustomControls.CustomButton.CustomButton custCancelBtn;
        internal ConditionalFormattingControl conditionalFormattingControl;

        private void InitDesigner()
        {
            this.BackColor = System.Drawing.Color.Transparent;

            this.custCancelBtn = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.custCancelBtn.Click += BtnCancel_OnClick;
            this.custFullBtnAdd = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.custFullBtnAdd.Click += BtnAdd_OnClick;

            this.conditionalFormattingControl = new ConditionalFormattingControl();

            //Control
            this.SuspendLayout();
            //
            //btnCancel
            //
            this.custCancelBtn.Text = "إلغاء";
            this.custCancelBtn.Location = new System.Drawing.Point(650, 595);
            this.custCancelBtn.Name = "btnCancel";
            this.custCancelBtn.Size = new System.Drawing.Size(75, 22);
            this.custCancelBtn.TabIndex = 21;
            this.custCancelBtn.NonResizableFont = true;
            //
            //btnAdd
            //
            this.custFullBtnAdd.Text = "حسنا";
            this.custFullBtnAdd.Location = new System.Drawing.Point(560, 595);
            this.custFullBtnAdd.Name = "btnAdd";
            this.custFullBtnAdd.Size = new System.Drawing.Size(75, 22);
            this.custFullBtnAdd.TabIndex = 48;
            this.custFullBtnAdd.NonResizableFont = true;
            //
            //conditionalFormattingControl1
            //
            this.conditionalFormattingControl.BackColor = System.Drawing.Color.Transparent;
            this.conditionalFormattingControl.Size = new System.Drawing.Size(710, 533);
            this.conditionalFormattingControl.Location = new System.Drawing.Point(15, 40);

            //Control
            this.Controls.Add(this.conditionalFormattingControl);
            this.Controls.Add(this.custFullBtnAdd);
            this.Controls.Add(this.custCancelBtn);
            //
            this.ResumeLayout();
            this.PerformLayout();
        }

        private void SetControlsText()
        {
            string tmpText;
            if (!this.isEditingMode) tmpText = TcTextTranslation.ArabizingFormText("إضافة قاعدة تنسيق شرطي جديدة", 3);
            else tmpText = TcTextTranslation.ArabizingFormText("إضافة قاعدة التنسيق الشرطي", 0);
            this.TitleText = tmpText;
            this.custFullBtnAdd.Text = TcTextTranslation.ArabizingFormText("يضيف", 1);
            this.custCancelBtn.Text = TcTextTranslation.ArabizingFormText("يلغي", 2);
        }

        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic)
            {
                this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
        }
    }
}
