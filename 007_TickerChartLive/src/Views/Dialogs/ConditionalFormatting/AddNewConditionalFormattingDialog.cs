/*
 * Shows a fixed-size dialog where the user builds a conditional formatting rule from a name and
 * one or more condition rows, either as a new rule or by editing a stored one chosen by ID. The
 * constructor builds the controls and sets the mode, then localizes the text and mirrors positions
 * for Arabic. In editing mode, Load fills the rows from the stored rule. The Add button checks the
 * name and rows, builds a ConditionalFormattingInfo, stores it through
 * ConditionalFormattingService under ConditionalFormatID and closes with Yes. Cancel closes with
 * No and stores nothing.
 */
using System;
using System.ComponentModel;

using Common;

using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ConditionalFormatting;

using FenvoVo.CustomControls.CustomButton;

using ErrorMessageBoxParams = FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams;
using Timer = System.Windows.Forms.Timer;

namespace TickerChartLive.Views.Dialogs.ConditionalFormatting
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public partial class AddNewConditionalFormattingDialog : FenvoVo.CustomControls.CustomDialogBox
    {
        #region Members & Properties

        /// <summary>
        /// In editing mode the caller must set this through ConditionalFormatID before the form
        /// loads; in new mode the Add button overwrites it with a fresh ID from the service.
        /// </summary>
        private string conditionalFormatID;
        /// <summary>
        /// Fixed at construction. It picks the title text, decides whether Load fills rows from a
        /// stored rule, and decides whether Add asks the service for a new ID.
        /// </summary>
        private bool isEditingMode;

        /// <summary>
        /// The formatting being made or edited, as its control holds it.
        /// </summary>
        internal ConditionalFormattingControl ObjNewFormatting => conditionalFormattingControl;

        /// <summary>
        /// After the dialog closes with Yes, this holds the ID the rule was stored under, including
        /// one generated for a new rule.
        /// </summary>
        public string ConditionalFormatID
        {
            get { return conditionalFormatID; }
            set { conditionalFormatID = value; }
        }

        #endregion Members & Properties

        #region Public Methods

        /// <summary>
        /// Order matters here: InitDesigner must create the buttons before text and layout touch
        /// them. isEditingMode must be assigned before SetControlsText, which chooses the title
        /// from it. UpdateLayout runs last so it mirrors every added control.
        /// </summary>
        public AddNewConditionalFormattingDialog(bool isEditingMode = false)
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.InitializeComponent();
            this.InitDesigner();

            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            this.isEditingMode = isEditingMode;

            this.SetControlsDirection();
            this.SetControlsText();
            this.UpdateLayout();

            this.Load += AddNewConditionalFormatting_Load;
        }

        /// <summary>
        /// Only acts in editing mode; a new rule keeps whatever rows the control starts with. A
        /// found rule replaces the panel's rows with one row per stored condition, each added to
        /// the control before its data is set. An ID the service does not find instead adds one
        /// condition through AddNewCondition.
        /// </summary>
        private void AddNewConditionalFormatting_Load(object sender, EventArgs eventArgs)
        {
            if (this.isEditingMode)
            {
                ConditionalFormattingInfo tmpConditionalFormat =
                ConditionalFormattingService.Instance.GetConditionalFormatFromID(this.ConditionalFormatID);

                if (tmpConditionalFormat != null)
                {
                    this.conditionalFormattingControl.pnlConditions.Controls.Clear();
                    foreach (FormatInfo eachCondition in tmpConditionalFormat.ConditionalFormats)
                    {
                        SingleConditionConditionalFormattingControl tmpSingleCondition = new SingleConditionConditionalFormattingControl();
                        this.conditionalFormattingControl.AddCondition(tmpSingleCondition);
                        tmpSingleCondition.SetData(eachCondition);
                    }
                }
                else
                {
                    this.conditionalFormattingControl.AddNewCondition();
                }
            }
        }

        /// <summary>
        /// When Arabic is on, mirrors each direct child's X within the form width and keeps its Y.
        /// For example, with Width 740 the Cancel button at X 650 and 75 wide moves to 740 − 75 −
        /// 650 = 15, and Add at 560 moves to 105, so the two buttons swap order.
        /// </summary>
        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                foreach (System.Windows.Forms.Control control in this.Controls)
                {
                    control.Location = new System.Drawing.Point(this.Width - control.Size.Width - control.Location.X, control.Location.Y);
                }
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and each failure shows an error box and returns without
        /// storing: a blank or whitespace-only name, a name rejected by NameValidatorService, a
        /// name already in use, no condition rows, and a first row that yields no data.
        /// </summary>
        private void BtnAdd_OnClick(object sender, EventArgs eventArgs)
        {
            if (!this.isEditingMode)
            {
                // In new mode a fresh ID is taken on every click before any check, so the
                // name-in-use check below already receives it.
                this.ConditionalFormatID = ConditionalFormattingService.Instance.GetNewID();
            }

            if (string.IsNullOrEmpty(this.conditionalFormattingControl.ConditionName.Trim()))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ", 0),
               @"",
               TcTextTranslation.ArabizingFormText("يجب أن لا تكون قاعدة التنسيق الشرطي الاسم فارغة.", 13)), this);
                return;
            }

            string message;
            if (!NameValidatorService.Instance.IsValidName(this.conditionalFormattingControl.ConditionName, out message))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ", 0),
                      @"", message), this);
                return;
            }

            string tmpExistName;
            // The rule's own ID is passed together with the name; on a hit the text returned
            // through the out parameter is shown as the error message.
            if (NameValidatorService.Instance.IsNameUsed(ConditionalFormattingService.Instance, this.ConditionalFormatID, this.conditionalFormattingControl.ConditionName, out tmpExistName))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ", 0),
                        @"", tmpExistName), this);
                return;
            }

            if (this.conditionalFormattingControl.pnlConditions.Controls.Count == 0)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ", 0),
                     @"",
                    TcTextTranslation.ArabizingFormText("يجب إضافة شرط واحد على الأقل.", 19)), this);
                return;
            }

            ConditionalFormattingInfo tempConditionalFormatInfo =
            new ConditionalFormattingInfo(this.ConditionalFormatID, this.conditionalFormattingControl.ConditionName);

            // A row whose GetData returns null aborts the save only if it is the first row; any
            // later null row is left out of the stored rule.
            for (var i = 0; i < this.conditionalFormattingControl.pnlConditions.Controls.Count; i++)
            {
                FormatInfo tmpConFormat = (this.conditionalFormattingControl.pnlConditions.Controls[i] as SingleConditionConditionalFormattingControl).GetData();
                if (tmpConFormat != null)
                {
                    tempConditionalFormatInfo.ConditionalFormats.Add(tmpConFormat);
                }
                else
                {
                    if (i == 0)
                    {
                        MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ", 0),
                             @"", TcTextTranslation.ArabizingFormText("معايير غير صالحة.", 15)), this);
                        return;
                    }
                }
            }

            bool expireCashedResults;
            // Both new and edited rules are stored under ConditionalFormatID; the out flag is not
            // read here.
            ConditionalFormattingService.Instance.AddConditionalFormat(this.ConditionalFormatID,
                tempConditionalFormatInfo, out expireCashedResults);

            // Yes tells the caller that a rule was stored; Cancel returns No.
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Close();
        }

        private void BtnCancel_OnClick(object sender, EventArgs eventArgs)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.No;
            this.Close();
        }

        #endregion Public Methods

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [System.Diagnostics.DebuggerNonUserCode]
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
            this.Text = "أضف قاعدة التنسيق الشرطي الجديدة";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MaximumSize = new System.Drawing.Size(740, 628);
            this.MinimumSize = new System.Drawing.Size(740, 628);
            this.ClientSize = new System.Drawing.Size(740, 628);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddNewConditionalFormatting";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
