/*
 * Shows a modal choice when the loaded workspace cannot be used: renew the subscription or switch
 * to another workspace. The constructor builds the controls, fills their texts, then mirrors
 * positions for right-to-left, in that order, because mirroring reads the final Width and the full
 * Controls list. Renewing only closes with OK and leaves the action to the caller. Switching saves
 * the current workspace, may stop for a save prompt, then creates a new workspace and closes with
 * Cancel, so the caller tells the two paths apart by DialogResult.
 */
namespace TickerChartLive.Views.Dialogs.Login
{
    using Common;
    using Services.ApplicationProperties;
    using Services.TextTranslation;
    using Services.WorkSpace;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.CustomFlatButton;
    using FenvoVo.CustomControls.Forms;
    using TickerChartLive;
    using ObtaRia;

    /// <summary>
    /// Invalid WorkSpace Dialog
    /// </summary>
    public class InvalidWorkspaceDialog : FlatDialog
    {
        #region Fields
        private LabelWithLineHeightControl lblMessage;
        private CustomFlatButton btnRenewSubscription;
        private CustomFlatButton btnSwitchIntoNewWorkSpace;
        private IContainer components;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidWorkspaceDialog"/> class.
        /// </summary>
        public InvalidWorkspaceDialog()
        {
            #region TickerChart_Auto_Obfuscation

            TickerChart_Auto_Obfuscation_Code.Black_TickerChart_Auto_Obfuscation();

            #endregion
            // Hides the close button so the dialog is left through one of its two buttons, whose
            // DialogResult the caller reads.
            ShowCloseButton = false;

            // Must run before InitDesigner: it sets the 500x250 client size from which the label
            // width and the button centering are computed.
            InitializeComponent();

            InitDesigner();

            SetControlsText();

            UpdateLayout();
        }
        #endregion

        #region Methods

        #region Designer
        /// <summary>
        /// Initialize the designer
        /// </summary>
        private void InitDesigner()
        {
            SuspendLayout();

            //label
            lblMessage = new LabelWithLineHeightControl();
            lblMessage.BackColor = Color.Transparent;
            lblMessage.TextFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            lblMessage.TextColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            // TitleHeight keeps the message below the title bar; the label spans TitleHeight+20 to
            // TitleHeight+140, and the buttons sit 30 pixels under that.
            lblMessage.Location = new Point(10, TitleHeight + 20);
            lblMessage.Size = new Size(Width - 10, 120);
            lblMessage.LineHeight = 22;
            lblMessage.Padding = new Padding(5);
            //label

            //renewSubscription
            btnRenewSubscription = new CustomFlatButton();
            btnRenewSubscription.Size = new Size(160, 23);
            // Centers a pair of 160-wide buttons with a 15-pixel allowance: x = Width/2 − 335/2 =
            // Width/2 − 167 with integer division; if Width were 500 this gives 83, and the second
            // button then starts at 83+160+10 = 253.
            btnRenewSubscription.Location = new Point((Width / 2) - ((btnRenewSubscription.Width + btnRenewSubscription.Width + 15) / 2), lblMessage.Bottom + 30);
            btnRenewSubscription.NonResizableFont = true;
            btnRenewSubscription.Click += new EventHandler(RenewSubscription_Click);
            //renewSubscription

            //SwitchIntoNewWorkSpace
            btnSwitchIntoNewWorkSpace = new CustomFlatButton();
            btnSwitchIntoNewWorkSpace.Size = new Size(160, 23);
            btnSwitchIntoNewWorkSpace.Location = new Point(btnRenewSubscription.Right + 10, btnRenewSubscription.Top);
            btnSwitchIntoNewWorkSpace.NonResizableFont = true;
            btnSwitchIntoNewWorkSpace.Click += new EventHandler(SwitchIntoNewWorkSpace_Click);
            //SwitchIntoNewWorkSpace

            //add controls
            Controls.Add(lblMessage);
            Controls.Add(btnRenewSubscription);
            Controls.Add(btnSwitchIntoNewWorkSpace);
            //add controls

            ResumeLayout();

        }
        #endregion

        #region Set Controls Texts

        /// <summary>
        /// Sets the controls text.
        /// </summary>
        private void SetControlsText()
        {
            // Each text goes through TcTextTranslation.ArabizingFormText with its own index, and
            // this runs after InitDesigner because it writes to the controls created there.
            Text = TcTextTranslation.ArabizingFormText(TickerChartLive.enTxt_InvalidWorkspaceDialog._Invalid_workspace.GetDescription(), 0);
            lblMessage.LabelText = TcTextTranslation.ArabizingFormText(TickerChartLive.enTxt_InvalidWorkspaceDialog._Your_workspace_is_load_depend_on_another_subscription_status_please_renew_it_or_switch_into_another_workspace.GetDescription(), 1);
            btnRenewSubscription.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.enTxt_InvalidWorkspaceDialog._Invalid_workspace.GetDescription(), 2);
            btnSwitchIntoNewWorkSpace.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.enTxt_InvalidWorkspaceDialog._Switch_into_another_workspace.GetDescription(), 3);
        }
        #endregion

        #region UpdateLayout

        /// <summary>
        /// Update the layout for all components by calling the method updating Controls Location
        /// </summary>
        private void UpdateLayout()
        {
          // Left-to-right layouts keep the positions set in InitDesigner.
          if (!GlobalFlags.IsArabic) return;

          // Mirrors each control horizontally: new X = Width − control width − old X, e.g. a
          // 160-wide button at 83 in a 500-wide form moves to 257. A second run would flip the
          // controls back, so this is called once, after all controls are added.
          foreach (Control control in Controls)
            control.Location = new Point(Width - control.Width - control.Left, control.Top);

        }

        #endregion

        #region User Actions
        /// <summary>
        /// Renews the subscription_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void RenewSubscription_Click(object sender, EventArgs e)
        {
            // Only reports the choice; the renewal itself is left to the code that showed this
            // dialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Switches the into new work space_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SwitchIntoNewWorkSpace_Click(object sender, EventArgs e)
        {
          // The current workspace is saved first so that it is kept when a new one replaces it.
          WorkSpaceService.Manager.SaveCurrentWorkSpace();

          bool _isDialogShowing = false;
          WorkSpaceService.Manager.HandleSavingWorkSpaceTarIfNeeded(out _isDialogShowing);
          // When a save-related dialog is showing, this returns without creating a workspace and
          // leaves this dialog open, so the user can click again afterwards.
          if (_isDialogShowing) return;

          WorkSpaceService.Manager.CreateNewWorkSpace();

          // Cancel rather than OK marks the switch path, because the new workspace has already
          // been created here.
          DialogResult = DialogResult.Cancel;
        }
        #endregion

        #endregion

        #region CodeSpit DesignerHelper


        /// <summary>
        /// Releases the component container created in InitializeComponent on explicit disposal,
        /// then lets the base form release its own resources.
        /// </summary>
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
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(500, 250);
        }
        #endregion
    }
}
