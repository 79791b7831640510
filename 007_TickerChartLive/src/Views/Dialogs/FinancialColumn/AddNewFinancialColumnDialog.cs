/*
 * Shows a fixed-size dialog that hosts a NewFinancialColumnControl with OK and Cancel buttons for
 * defining a new financial column. The constructor builds the controls and then applies
 * right-to-left direction, translated captions and, for Arabic, mirrored positions, in that order,
 * because mirroring reads the positions InitDesigner assigned. On load, the control's conditional
 * formatting is loaded and its checkbox is cleared. OK hands the control to
 * FinancialColumnService.SaveFinancialColumn under a fresh ID. Only when that call succeeds does
 * the dialog close with OK and expose the new ID through NewFinancialColumnId.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.FinancialColumn;

namespace TickerChartLive.Views.Dialogs.FinancialColumn
{
    public class AddNewFinancialColumnDialog : CustomDialogBox
    {
        /// <summary>
        /// Stays null until Save succeeds, so callers should read it only after the dialog has
        /// closed with DialogResult.OK.
        /// </summary>
        private string _newFinancialColumnId;
        public string NewFinancialColumnId
        {
            get { return _newFinancialColumnId; }
            private set { _newFinancialColumnId = value; }
        }
        
        public AddNewFinancialColumnDialog()
        {
            AutoScaleMode = AutoScaleMode.None;
            // InitializeComponent must run before InitDesigner because it creates the components
            // container, sets ClientSize and hooks the Load handler before the child controls are
            // added.
            InitializeComponent();
            InitDesigner();
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            SetControlsDirection();
            SetControlsText();
            // Runs last so the mirrored positions are computed from the final Width and from the
            // left-to-right positions set in InitDesigner.
            UpdateLayout();
        }
        
        public void InitDesigner()
        {
            // Creates the hosted control and both buttons and wires their click handlers. The
            // positions assigned below are the left-to-right layout that UpdateLayout may mirror.
            newFinancialColumnControl = new NewFinancialColumnControl();
            btnOK = new CustomButton();
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            btnCancel = new CustomButton();
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.SuspendLayout();
            //
            // newFinancialColumnControl
            //
            this.newFinancialColumnControl.BackColor = Color.Transparent;
            this.newFinancialColumnControl.Location = new Point(15, 40);
            this.newFinancialColumnControl.Name = "newFinancialColumnControl";
            this.newFinancialColumnControl.Size = new Size(805, 521);
            this.newFinancialColumnControl.TabIndex = 0;
            this.newFinancialColumnControl.TabStop = false;
            //
            // btnOK
            //
            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(660, 580);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 22);
            this.btnOK.TabIndex = 1;
            this.btnOK.NonResizableFont = true;
            //
            // btnCancel
            //
            this.btnCancel.Text = "Cancel";
            // Cancel sits 10 pixels to the right of OK, so with OK at 660 and 75 wide it starts at
            // 745.
            this.btnCancel.Location = new Point(this.btnOK.Right + 10, 580);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 22);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.NonResizableFont = true;
            //
            // NewFinancialColumnDialog
            //
            this.Controls.Add(this.newFinancialColumnControl);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
         
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            // Replaces the placeholder captions set in InitDesigner with translated text.
            this.TitleText = TcTextTranslation.ArabizingFormText("new_dialog_title", 0);
            btnOK.Text = TcTextTranslation.ArabizingFormText("ok_button", 1);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("cancel_button", 2);
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            // Reflects each control horizontally: new X = Width - control width - old X. With a
            // Width of 835, OK moves from 660 to 100 and Cancel from 745 to 15, so Cancel ends up
            // to the left of OK. The 805-wide control at 15 stays at 15.
            newFinancialColumnControl.Location = new Point(this.Width - newFinancialColumnControl.Size.Width - newFinancialColumnControl.Location.X, newFinancialColumnControl.Location.Y);
            btnCancel.Location = new Point(this.Width - btnCancel.Size.Width - btnCancel.Location.X, btnCancel.Location.Y);
            btnOK.Location = new Point(this.Width - btnOK.Size.Width - btnOK.Location.X, btnOK.Location.Y);
        }

        private void AddNewFinancialColumnDialog_Load(object sender, EventArgs e)
        {
            // Loads the conditional formatting into the control first, then clears the checkbox so
            // a new column starts with it unchecked.
            newFinancialColumnControl.LoadConditionalFormat();
            newFinancialColumnControl.chkAddConditionalFormat.Checked = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A failed save leaves the dialog open with DialogResult unset, so the user can
            // correct the input and press OK again.
            if (!Save())
            {
                return;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        bool Save()
        {
            try
            {
                // The new ID is taken from the service before saving. If the save fails or throws,
                // the ID is not recorded in NewFinancialColumnId.
                FinancialColumnInfo financialColumnInfo = new FinancialColumnInfo
                {
                    Id = FinancialColumnService.Instance.GetNewID()
                };

                bool hasUnmodifiedConditionHighLowLines = false;
                bool hasUnmodifiedConditionIntervalsLines = false;
                // The service reads the entered values from the control itself. The two ref flags
                // are filled by the call but are not examined here.
                if (!FinancialColumnService.Instance.SaveFinancialColumn(financialColumnInfo, newFinancialColumnControl, ref hasUnmodifiedConditionHighLowLines, ref hasUnmodifiedConditionIntervalsLines))
                {
                    return false;
                }

                NewFinancialColumnId = financialColumnInfo.Id;
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and turned into a false return, so OK then behaves like a
                // rejected save.
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }
        
        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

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
            this.Text = "NewFinancialColumnDialog";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Load += new System.EventHandler(this.AddNewFinancialColumnDialog_Load);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(835, 615);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewFinancialColumnDialog";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        internal NewFinancialColumnControl newFinancialColumnControl;
        internal CustomButton btnOK;
        internal CustomButton btnCancel;
    }
}
