/*
 * Shows a dialog where the user picks a TradeStation account type and then verifies the login,
 * closing with OK on success and Cancel otherwise. The constructor builds the child controls, sets
 * right-to-left, fills in localized text and then mirrors positions for Arabic, in that order,
 * because each step reads what the previous one set. Choosing an account type saves it to the
 * shared application properties and starts verification; verify mode starts it at once. The
 * pending request is kept in a field so that closing the dialog can flag it cancelled and the late
 * completion is ignored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Views.Controls.Trading.TradeStation;

namespace TickerChartLive.Views.Dialogs.Trading.TradeStation
{
    public class TradeStationSelectAccountTypeDialog : FenvoVo.CustomControls.CustomDialogBox
    {
        private FenvoVo.CustomControls.CustomLabel labelInfo;
        private FenvoVo.CustomControls.CustomHeadline headlineboderAccountType;
        private TradeStationSelectAccountTypeControl ctrlSelectAccountType;
        private FenvoVo.CustomControls.CustomLabel labelLoginLabel;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnCancel;
        /// <summary>
        /// Null until VerifiyLogin runs; it is read by the completion callback and by the Closing
        /// handler.
        /// </summary>
        private OAuth2HttpRequest loginRequest = null;
        
        private System.ComponentModel.IContainer components;

        public TradeStationSelectAccountTypeDialog(bool verifyMode)
        {
            InitializeComponent();

            // Set before InitDesigner because every child position is computed from Width and
            // Height; for example the cancel button lands at x = 250 - 37 = 213 and y = 290 - 22 -
            // 13 = 255.
            Size = new Size(500, 290);
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            // initialize child controls
            this.InitDesigner();

            // Init Controls Direction
            this.SetControlsDirection();

            // Init Controls Text
            this.SetControlsText();

            // Update Layout
            this.UpdateLayout();

            // Runs after layout because VerifiyLogin grows the dialog and moves the cancel button
            // relative to the final height.
            if (verifyMode)
            {
                this.VerifiyLogin();
            }

            // Closing fires for both the cancel button and the close after login, so a pending
            // request is always flagged on the way out.
            this.Closing += new CancelEventHandler(TradeStationSelectAccountTypeDialog_Closing);
        }

        #region Init Controls

        private void InitDesigner()
        {
            // create labels
            this.labelInfo = new FenvoVo.CustomControls.CustomLabel();
         
            // create headline
            this.headlineboderAccountType = new FenvoVo.CustomControls.CustomHeadline();

            // create select account type control
            this.ctrlSelectAccountType = new TradeStationSelectAccountTypeControl();

            // create label to informate the user about the login process
            this.labelLoginLabel = new FenvoVo.CustomControls.CustomLabel();

            // create cancel button
            this.btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();

            // Layout is suspended while controls are added and positioned, then performed once by
            // ResumeLayout(true).
            this.SuspendLayout();

            // labelInfo
            this.labelInfo.AutoSize = false;
            this.labelInfo.BackColor = Color.Transparent;
            this.labelInfo.Location = new Point(15, 50);
            this.labelInfo.Name = "labelInfo";
            // Width minus 30 leaves a 15 px margin on each side, 470 px for a 500 px dialog.
            this.labelInfo.Size = new Size(this.Width - 30, 35);
            this.labelInfo.FontMapper = ObtaRia.Main.CurrentTheme.NormalFont;
            this.labelInfo.Padding = new Padding(5);
            this.labelInfo.BackColor = ObtaRia.Main.CurrentTheme.Applicatio_Properties_InternetSettings_BackColor;
            this.labelInfo.NonResizableFont = true;

            // headlineboderAccountType
            this.headlineboderAccountType.BackColor = Color.Transparent;
            // Vertical positions chain from the Bottom of the control above: info label bottom 85,
            // headline at 110 to 130, selector at 150 to 215, wait label at 230.
            this.headlineboderAccountType.Location = new Point(20, this.labelInfo.Bottom + 25);
            this.headlineboderAccountType.Name = "headlineboder1";
            this.headlineboderAccountType.Size = new Size(this.Width - 40, 20);
            this.headlineboderAccountType.NonResizableFont = true;

            // ctrlSelectAccountType
            this.ctrlSelectAccountType.BackColor = Color.Transparent;
            this.ctrlSelectAccountType.Size = new Size(420, 65);
            // Centred horizontally: (500 - 420) / 2 = 40.
            this.ctrlSelectAccountType.Location = new Point((this.Width - this.ctrlSelectAccountType.Width) / 2, this.headlineboderAccountType.Bottom + 20);
            this.ctrlSelectAccountType.TabIndex = 0;
            // Preselects the account type already stored in the application properties; the
            // selection handler writes the new choice back there.
            this.ctrlSelectAccountType.SelectAccountType = ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.SelectedAccountType;
            this.ctrlSelectAccountType.TradeStationAccountTypeSelected += new TradeStationSelectAccountTypeControl.AccountTypeSelectedEventHandler(CtrlSelectAccountType_TradeStationAccountTypeSelected);

            // labelLoginLabel
            this.labelLoginLabel.AutoSize = false;
            this.labelLoginLabel.BackColor = Color.Transparent;
            this.labelLoginLabel.Location = new Point(40, this.ctrlSelectAccountType.Bottom + 15);
            this.labelLoginLabel.Name = "labelLoginLabel";
            this.labelLoginLabel.Size = new Size(200, 18);
            this.labelLoginLabel.FontMapper = ObtaRia.Main.CurrentTheme.NormalFont;
            this.labelLoginLabel.NonResizableFont = true;
            // Hidden until VerifiyLogin shows it while the request is pending.
            this.labelLoginLabel.Visible = false;

            // btnCancel
            this.btnCancel.Size = new Size(75, 22);
            this.btnCancel.Location = new Point(this.Width / 2 - this.btnCancel.Width / 2, this.Height - this.btnCancel.Height - 13);
            this.btnCancel.Name = "buttonCancel";
            this.btnCancel.TabIndex = 3;
            this.btnCancel.NonResizableFont = true;
            this.btnCancel.Click += new EventHandler(btnCancel_Click);

            // TradeStationSelectAccountTypeDialog
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.headlineboderAccountType);
            this.Controls.Add(this.ctrlSelectAccountType);
            this.Controls.Add(this.labelLoginLabel);
            this.Controls.Add(this.btnCancel);

            this.ResumeLayout(true);
        }

        private void SetControlsDirection()
        {
            // Only switches text direction; control positions are mirrored separately in
            // UpdateLayout.
            if (Common.GlobalFlags.IsArabic)
            {
                this.RightToLeft = RightToLeft.Yes;
            }
        }

        private void SetControlsText()
        {
            this.TitleText = TickerChartLive.Properties.Resources.Dialog_Title_Choose_Account_Type.ArabizingFormText();
            this.labelInfo.Text = TickerChartLive.Properties.Resources.TS_Select_Account_Dialog_Label_Info.ArabizingFormText();
            this.headlineboderAccountType.HeadlineText = TickerChartLive.Properties.Resources.TS_Select_Account_Dialog_Account_Type.ArabizingFormText();
            this.btnCancel.Text = TickerChartLive.Properties.Resources.Button_Canel.ArabizingFormText();
            this.labelLoginLabel.Text = TickerChartLive.Properties.Resources.TWS_Login_Please_Wait.ArabizingFormText();
        }

        private void UpdateLayout()
        {
            if (Common.GlobalFlags.IsArabic)
            {
                // Mirrors each X as Width - width - X, so a control keeps its distance from the
                // opposite edge: the wait label moves from 40 to 500 - 200 - 40 = 260, while the
                // centred selector stays at 40.
                this.labelInfo.Location = new Point(this.Width - this.labelInfo.Size.Width - this.labelInfo.Location.X, this.labelInfo.Location.Y);
                this.headlineboderAccountType.Location = new Point(this.Width - this.headlineboderAccountType.Size.Width - this.headlineboderAccountType.Location.X, this.headlineboderAccountType.Location.Y);
                this.ctrlSelectAccountType.Location = new Point(this.Width - this.ctrlSelectAccountType.Size.Width - this.ctrlSelectAccountType.Location.X, this.ctrlSelectAccountType.Location.Y);
                this.labelLoginLabel.Location = new Point(this.Width - this.labelLoginLabel.Size.Width - this.labelLoginLabel.Location.X, this.labelLoginLabel.Location.Y);
                this.btnCancel.Location = new Point(this.Width - this.btnCancel.Size.Width - this.btnCancel.Location.X, this.btnCancel.Location.Y);
            }
        }

        #endregion

        #region Login Logic
        
        /// <summary>
        /// Disables the selector so no second choice can be made while the request runs, and adds
        /// 23 px of height so the wait label fits above the cancel button.
        /// </summary>
        private void VerifiyLogin()
        {
            this.ctrlSelectAccountType.Enabled = false;
            this.labelLoginLabel.Visible = true;
            this.Height = this.Height + 23;
            // Moves the button down with the new height, keeping the 13 px bottom margin used in
            // InitDesigner.
            this.btnCancel.Top = this.Height - this.btnCancel.Height - 13;

            // The returned request is stored so the callback and the Closing handler can check and
            // set its cancelled flag.
            this.loginRequest = TradeStationService.Instance.VerifiyLogin(LoginInternallyCompleted);
        }

        private void LoginInternallyCompleted(object sender, CompletedEventArgs e)
        {
            // If the dialog was closed first, the Closing handler has set IsCancelled and the
            // response is dropped without touching the dialog.
            if (this.loginRequest.IsCancelled) return;
            TradeStationResponse tradeStationResponse = TradeStationService.Instance.LoginInternallyCompleted(sender, e);
            // Posts the result handling to the thread that owns the main form, so the dialog is
            // closed there whichever thread raised the callback.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
            {
                // AfterLogin runs for both outcomes before the dialog closes; only the
                // DialogResult differs.
                TradeStationService.Instance.AfterLogin(tradeStationResponse, true);
                if (tradeStationResponse.IsSuccess)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }));
        }

        #endregion

        #region On Select Account Type Click

        /// <summary>
        /// Stores the choice in the shared properties first, then starts verification, which locks
        /// the selector against further changes.
        /// </summary>
        private void CtrlSelectAccountType_TradeStationAccountTypeSelected()
        {
            // save selected account type in app properties
            ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.SelectedAccountType = this.ctrlSelectAccountType.SelectAccountType;

            // login internally
            this.VerifiyLogin();
        }

        #endregion

        #region On Button Click

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close raises Closing, which flags any pending login request as cancelled.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region Terminate loading request

        private void TradeStationSelectAccountTypeDialog_Closing(object sender, CancelEventArgs cancelEventArgs)
        {
            // The request is null when no verification was ever started, e.g. the user cancelled
            // before choosing.
            if (this.loginRequest != null)
                this.loginRequest.IsCancelled = true;
        }

        #endregion

        #region Nonsense

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed components are released when called through Dispose; finalizer calls
            // skip them.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }

            // Base disposal runs in every case so the form's own resources are released.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Trade_Station_SelectAccountTypeDialog";

        }
        #endregion

        #endregion
    }
}
