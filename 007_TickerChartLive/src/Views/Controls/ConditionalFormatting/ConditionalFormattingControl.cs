/*
 * Builds a user control where the user names a conditional format and stacks up to nine condition
 * rows, each 40 pixels tall, in a panel. The constructor creates the controls, localizes their
 * text, mirrors the layout for Arabic, and then adds the first row through the same handler the
 * Add button uses. Adding a row checks the limit and whether the last row has data, copies that
 * row's colors and combo selection, and then lets AddCondition grow the panel and move the button
 * below it. Each row raises DeleteConditionRequested, and the handler removes and disposes that
 * row, shifts the later rows up and raises the button. A row's order is its position in the
 * panel's Controls collection.
 */
using Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.TextTranslation;
using FenvoVo.Forms.MessageBox.Service;
using Common.ServerLogger;

namespace TickerChartLive.Views.Controls.ConditionalFormatting
{
    public partial class ConditionalFormattingControl : System.Windows.Forms.UserControl
    {
        #region Consts

        /// <summary>
        /// BtnAddCondition_Click compares this limit for equality against the panel's current child
        /// count, so the ninth row is the last one allowed and a tenth attempt shows an error
        /// message instead.
        /// </summary>
        const int MAX_CONDITIONS = 9;

        #endregion

        #region CTOR
        /// <summary>
        /// The order matters here. The designer controls must exist before their texts, direction
        /// and mirrored positions are set. With the panel still empty, the click handler skips both
        /// of its checks, so the control always starts with one row.
        /// </summary>
        public ConditionalFormattingControl()
        {
            bw.ajz.adtl();
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call
            InitDesigner();
            SetControlsText();
            SetControlsDirection();
            UpdateLayout();

            BtnAddCondition_Click(null, null);
        }
        #endregion

        #region prop
        /// <summary>
        /// Reads and writes the name text box directly, with no separate backing field.
        /// </summary>
        public string ConditionName
        {
            get { return txtConditionFormatName.Text; }
            set { txtConditionFormatName.Text = value; }
        }
        #endregion

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            this.lblPrintSetting.Text = TcTextTranslation.ArabizingFormText(Resources_TCL.Conditional_Format_Name_Label, UITextLocalizationLevel.LABEL);
            this.lblChooseCondition.Text = TcTextTranslation.ArabizingFormText(Resources_TCL.D_PrintSettings_LBL_Background, UITextLocalizationLevel.LABEL);
            this.lblConditionFormatName.Text = TcTextTranslation.ArabizingFormText(Resources_TCL.Responce_Cat_ConditionCat_2_Format, UITextLocalizationLevel.LABEL);

            this.btnAddCondition.Text = TcTextTranslation.ArabizingFormText(Resources_TCL.L_S_ConditionalFormatting_AddCondition, UITextLocalizationLevel.LABEL);

        }

        /// <summary>
        /// Mirrors each group box child horizontally for Arabic: new X = group width − old X −
        /// control width. For example, the name label at X 10 with width 145 in the 710-wide box
        /// moves to 555. Y is unchanged.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            foreach (Control ctrl in this.gbCondition.Controls)
            {
                ctrl.Location = new Point(this.gbCondition.Width - ctrl.Location.X - ctrl.Width, ctrl.Location.Y);
            }
        }

        /// <summary>
        /// Grows the panel to fit one more 40-pixel row and places the button 10 pixels below it.
        /// With 3 existing rows the panel becomes 160 high, the new row sits at Y 120 and the
        /// button at 107 + 160 + 10 = 277. Subscribing to the delete event here lets rows added by
        /// outside callers be deleted too.
        /// </summary>
        public void AddCondition(SingleConditionConditionalFormattingControl ctrlSingleCondition)
        {
            int count = this.pnlConditions.Controls.Count;
            this.pnlConditions.Size = new System.Drawing.Size(this.pnlConditions.Width, (count + 1) * 40);
            this.btnAddCondition.Location = new System.Drawing.Point(this.btnAddCondition.Location.X, this.pnlConditions.Location.Y + this.pnlConditions.Height + 10);

            int deltaDistance = 40 * count;
            ctrlSingleCondition.DeleteConditionRequested += cntrlCondition_DeleteConditionRequested;

            //=================================Changingcoordinates=====================
            ctrlSingleCondition.Location = new System.Drawing.Point(0, deltaDistance);
            if (Common.GlobalFlags.IsArabic)
            {
                // Right-aligns the row inside the panel for Arabic, mirroring its X the same way
                // UpdateLayout does.
                ctrlSingleCondition.Location = new System.Drawing.Point(this.pnlConditions.Width - ctrlSingleCondition.Size.Width - ctrlSingleCondition.Location.X, ctrlSingleCondition.Location.Y);
            }
            //===========================================================================

            this.pnlConditions.Controls.Add(ctrlSingleCondition);
        }

        /// <summary>
        /// A public entry point that runs through the same limit and filled-row checks as the
        /// button.
        /// </summary>
        public void AddNewCondition()
        {
            BtnAddCondition_Click(null, null);
        }
        private void BtnAddCondition_Click(object sender, EventArgs e)
        {
            int count = this.pnlConditions.Controls.Count;
            if (count == MAX_CONDITIONS)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(Resources_TCL.D_Analysis_Lbl_MaxCount, UITextLocalizationLevel.GENERIC),
                                                                           "",
                                                                           TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(Resources_TCL.MsgBox_Title_WorkspaceSearch, TickerChartLive.Services.TextTranslation.UITextLocalizationLevel.MESSAGE_BOX_TITLE)), this.ParentForm);
                return;
            }

            //check to see if the previous condition is not filled the user can not go to the next condition
            if (count > 0)
            {
                // A null from GetData on the last row is treated as an unfilled row, which blocks
                // adding another one. The cast assumes every panel child is a
                // SingleConditionConditionalFormattingControl; any other type would throw an
                // invalid cast.
                if (((SingleConditionConditionalFormattingControl)this.pnlConditions.Controls[count - 1]).GetData() == null)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(Resources_TCL.D_Analysis_Lbl_MaxCount, UITextLocalizationLevel.GENERIC),
                                                                               "",
                                                                               TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(Resources_TCL.Need_To_Add_A_Condition_Msg, TickerChartLive.Services.TextTranslation.UITextLocalizationLevel.MESSAGE_BOX_TITLE)), this.ParentForm);
                    return;
                }
            }
            //================================================================
            SingleConditionConditionalFormattingControl ctrlSingleCondition = new SingleConditionConditionalFormattingControl();

            if (count > 0)
            {
                // The new row inherits the back color, fore color and combo selection of the
                // previous row, so consecutive conditions start with the same formatting.
                ctrlSingleCondition.CellBackColor = ((SingleConditionConditionalFormattingControl)this.pnlConditions.Controls[count - 1]).CellBackColor;
                ctrlSingleCondition.CellForeColor = ((SingleConditionConditionalFormattingControl)this.pnlConditions.Controls[count - 1]).CellForeColor;
                ctrlSingleCondition.PreComboBoxSelectedIndex = ((SingleConditionConditionalFormattingControl)this.pnlConditions.Controls[count - 1]).PreComboBoxSelectedIndex;
            }
            this.AddCondition(ctrlSingleCondition);
        }
        private void cntrlCondition_DeleteConditionRequested(object sender, EventArgs e)
        {
            try
            {
                this.pnlConditions.beginUpdate();
                // The sender's index in the panel's child collection is its position. Rows after
                // it shift up by the removed row's height so that no gap is left.
                int selectedConditionIndex = this.pnlConditions.Controls.IndexOf((SingleConditionConditionalFormattingControl)sender);
                System.Windows.Forms.Control rmControl = this.pnlConditions.Controls[selectedConditionIndex];
                this.pnlConditions.Controls.Remove(rmControl);

                // The row is removed from the panel before it is disposed, so the loop below walks
                // only the remaining rows.
                rmControl.Dispose();

                for (int i = selectedConditionIndex; i < this.pnlConditions.Controls.Count; i++)
                {
                    this.pnlConditions.Controls[i].Location = new System.Drawing.Point(this.pnlConditions.Controls[i].Location.X, this.pnlConditions.Controls[i].Location.Y - rmControl.Height);
                }
                this.pnlConditions.Invalidate();
                // The button moves up one fixed 40-pixel row, matching the row height used by
                // AddCondition.
                this.btnAddCondition.Location = new System.Drawing.Point(this.btnAddCondition.Location.X, this.btnAddCondition.Location.Y - 40);
            }
            catch (Exception ex)
            {
                // Any failure is logged rather than shown to the user, and the finally block still
                // ends the panel update.
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                this.pnlConditions.endUpdate();
            }
        }

        private void txtConditionFormatName_OnTextBoxTextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtConditionFormatName.Text))
                this.ConditionName = this.txtConditionFormatName.Text;
        }
    }
}
