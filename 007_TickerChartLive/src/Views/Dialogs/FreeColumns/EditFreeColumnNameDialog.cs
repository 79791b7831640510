/*
 * A modal dialog for entering a new column name, prefilled with the current one. The constructor
 * sizes the form, builds the controls, sets translated texts, mirrors the layout for Arabic and
 * then fills the text box. Typing keeps Done enabled only while the box holds text. Clicking Done
 * runs the name through NameValidatorService: a rejected name shows an error and leaves the dialog
 * open, and an accepted one closes it with OK. The caller then reads FreeColumnNewName.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TickerChartLive.Services.TextTranslation;
using FenvoVo.CustomControls;
using TickerChartLive.Services.NameValidator;
using FenvoVo.Forms.MessageBox.Service;
using Common;

namespace TickerChartLive.Views.Dialogs.FreeColumns
{
  public class EditFreeColumnNameDialog : CustomForm
  {
    internal CustomLabel lblNewColumnName;
    internal FenvoVo.CustomControls.CustomButton.CustomButton btnReset;
    internal FenvoVo.CustomControls.CustomButton.CustomButton btnCancel;
    internal CustomTextBox txtNewName;
    private IContainer components;

    public string FreeColumnNewName { get { return txtNewName.Text; } }

    public EditFreeColumnNameDialog(string columnName)
    {
      // InitializeComponent must run first, because it sets the 394x149 client size that
      // InitDesigner's fixed coordinates are laid out in.
      InitializeComponent();
      InitDesigner();
      IsResizable = false;
      ShowMaxButton = false;
      ShowMinButton = false;
      SetControlsText();
      UpdateLayout();
      // Enter clicks Done, but Done has no DialogResult set here, so the form closes only when
      // BtnOk_Click accepts the name.
      AcceptButton = btnReset;
      CancelButton = btnCancel;
      // The name is assigned after InitDesigner has created the text box and wired its change
      // handler.
      txtNewName.Text = columnName;
      // Focus is moved only once the form is shown, because a control cannot take focus before its
      // window is visible.
      Shown += frm_EditFreeColumnName_Shown;
    }

    private void InitDesigner()
    {
      lblNewColumnName = new CustomLabel();
      btnReset = new FenvoVo.CustomControls.CustomButton.CustomButton();
      btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
      txtNewName = new CustomTextBox();
      txtNewName.TextBox_TextChanged += TxtNewName_TextChanged; 
      this.SuspendLayout();

      lblNewColumnName.BackColor = System.Drawing.Color.Transparent;
      lblNewColumnName.Location = new System.Drawing.Point(16, 62);
      lblNewColumnName.Size = new System.Drawing.Size(96, 18);
      lblNewColumnName.NonResizableFont = true;
      btnReset.Location = new System.Drawing.Point(132, 107);
      btnReset.Size = new System.Drawing.Size(75, 22);
      btnReset.NonResizableFont = true;
      // Done starts disabled, and TxtNewName_TextChanged enables it once the box holds text.
      btnReset.Enabled = false;
      btnReset.Click += new System.EventHandler(BtnOk_Click);
      btnCancel.Location = new System.Drawing.Point(222, 107);
      btnCancel.Size = new System.Drawing.Size(75, 22);
      btnCancel.NonResizableFont = true;
      btnCancel.Click += new System.EventHandler(this.BtnClose_Click);
      txtNewName.HideSelection = true;
      txtNewName.Location = new System.Drawing.Point(132, 60);
      txtNewName.Size = new System.Drawing.Size(242, 24);
      txtNewName.NonResizableFont = true;
      this.Controls.Add(lblNewColumnName);
      this.Controls.Add(txtNewName);
      this.Controls.Add(btnReset);
      this.Controls.Add(btnCancel);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private void SetControlsText()
    {
      TitleText = TcTextTranslation.ArabizingFormText("Edit Column Name", 21);
      lblNewColumnName.Text = TcTextTranslation.ArabizingFormText("Column New Name", 1);
      btnReset.Text = TcTextTranslation.ArabizingFormText("Done", 2);
      btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 3);
    }

    private void UpdateLayout()
    {
      if (!GlobalFlags.IsArabic)
      {
        return;
      }

      RightToLeft = RightToLeft.Yes;
      // Only top-level controls are moved, and each X is reflected across the form's width. On a
      // form 394 wide, Cancel at X=222 and width 75 moves to 394-75-222 = 97.
      foreach (Control control in Controls)
      {
        control.Location = new System.Drawing.Point(Width - control.Size.Width - control.Location.X, control.Location.Y);
      }
    }

    public void frm_EditFreeColumnName_Shown(object sender, EventArgs e)
    {
      txtNewName.Focus();
    }

    private void TxtNewName_TextChanged(object sender, EventArgs e)
    {
      // Any non-empty text enables Done, even spaces only; whether the name is acceptable is left
      // to the validator on click.
      btnReset.Enabled = (txtNewName.Text.Length > 0);
    }

    private void BtnOk_Click(object sender, EventArgs e)
    {
      string errorMessage;
      // A rejected name shows the validator's message and returns without a DialogResult, so the
      // user can correct it in place.
      if (!NameValidatorService.Instance.IsValidName(FreeColumnNewName, out errorMessage))
      {
        MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", errorMessage), this, false);
        return;
      }

      // Setting DialogResult on a modal form closes it and hands this result to ShowDialog.
      DialogResult = DialogResult.OK;
    }

    private void BtnClose_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
    }

    protected override void Dispose(bool disposing)
    {
      if ((disposing) && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 149);
    }
  }
}
