/*
 * Builds the controls of a small dialog where the user types a market watch title. InitDesigner
 * creates the label, text box and two buttons at fixed coordinates, and assigning the button
 * properties wires their Click events to btnOk_Click and btnCancel_Click in the other partial
 * part. The constructor there calls InitDesigner after InitializeComponent and then uses btnOk,
 * btnCancel, lblTitle and txtTitle, so they must exist by then. On Load the text box is filled
 * from Title, and OK copies the text back into Title.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualBasic.CompilerServices;
using Common.ServerLogger;

using FenvoVo.CustomControls;
using Common;
using TickerChartLive.Services.TextTranslation;


#pragma warning disable 169,108

namespace TickerChartLive.Views.Dialogs.MarketWatch
{
    [DesignerGenerated()]
    public partial class MarketWatchTitleDialog : FenvoVo.CustomControls.CustomForm
    {

        private CustomLabel withEventsField_lblTitle;
        internal CustomLabel lblTitle
        {
            get { return withEventsField_lblTitle; }
            set
            {
                withEventsField_lblTitle = value;
            }
        }
        private CustomTextBox withEventsField_txtTitle;
        internal CustomTextBox txtTitle
        {
            get { return withEventsField_txtTitle; }
            set
            {
                withEventsField_txtTitle = value;
            }
        }
        /// <summary>
        /// The constructor also makes these buttons the form's accept and cancel buttons, so Enter
        /// and Escape trigger the same handlers as clicking.
        /// </summary>
        private FenvoVo.CustomControls.CustomButton.CustomButton withEventsField_btnOk;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnOk
        {
            get { return withEventsField_btnOk; }
            set
            {
                // Removing the handler from the previous button before taking the new one keeps a
                // replaced button from still setting the dialog's result.
                if (withEventsField_btnOk != null)
                {
                    withEventsField_btnOk.Click -= btnOk_Click;
                }
                withEventsField_btnOk = value;
                if (withEventsField_btnOk != null)
                {
                    withEventsField_btnOk.Click += btnOk_Click;
                }
            }
        }
        private FenvoVo.CustomControls.CustomButton.CustomButton withEventsField_btnCancel;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnCancel
        {
            get { return withEventsField_btnCancel; }
            set
            {
                if (withEventsField_btnCancel != null)
                {
                    withEventsField_btnCancel.Click -= btnCancel_Click;
                }
                withEventsField_btnCancel = value;
                if (withEventsField_btnCancel != null)
                {
                    withEventsField_btnCancel.Click += btnCancel_Click;
                }
            }
        }
        private void InitDesigner()
        {
            try
            {
                lblTitle = new FenvoVo.CustomControls.CustomLabel();
                txtTitle = new FenvoVo.CustomControls.CustomTextBox();
                btnOk = new FenvoVo.CustomControls.CustomButton.CustomButton();
                btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
                // Layout is suspended only after all four controls exist and resumed once they are
                // added, so the sizes and positions below are applied in one pass.
                SuspendLayout();
                //
                //lblTitle
                //
                lblTitle.AutoSize = true;
                lblTitle.BackColor = Color.Transparent;
                // In Arabic mode UpdateLayout mirrors each X across the form width; this label at
                // X 18 with width 34 moves to Width minus 52.
                lblTitle.Location = new System.Drawing.Point(18, 49);
                lblTitle.Name = "AVGVolumeDialogForm";
                lblTitle.Size = new System.Drawing.Size(34, 18);
                lblTitle.TabIndex = 4;
                // This English text is replaced by the translated label text when the constructor
                // calls SetControlsText.
                lblTitle.Text = "Title:";
                //
                //txtTitle
                //
                txtTitle.Location = new System.Drawing.Point(83, 47);
                txtTitle.Name = "txtTitle";
                txtTitle.Size = new System.Drawing.Size(242, 24);
                txtTitle.TabIndex = 5;
                txtTitle.Text = "";
                //
                //btnOk
                //
                btnOk.Location = new System.Drawing.Point(94, 86);
                btnOk.Name = "btnOk";
                btnOk.Size = new System.Drawing.Size(75, 22);
                btnOk.TabIndex = 6;
                //
                //btnCancel
                //
                btnCancel.Location = new System.Drawing.Point(190, 86);
                btnCancel.Name = "btnCancel";
                btnCancel.Size = new System.Drawing.Size(75, 22);
                btnCancel.TabIndex = 7;
                //
                //MarketWatchTitleDialog
                //

                Controls.Add(btnCancel);
                Controls.Add(btnOk);
                Controls.Add(txtTitle);
                Controls.Add(lblTitle);
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so construction continues with whatever
                // controls were created before the failure.
                ServerLogger.Instance.LogError(ex);
            }
        }
    }
}
