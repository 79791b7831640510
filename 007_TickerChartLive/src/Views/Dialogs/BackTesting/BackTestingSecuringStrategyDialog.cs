/*
 * Shows a fixed-size dialog that gathers options for securing the back-testing strategy whose id
 * the constructor receives: who may use it (all server users or one named user), when it expires
 * (never or on a chosen date), and whether it is emailed or saved into a chosen folder. The
 * constructor builds the controls, applies right-to-left direction and translated texts, sets the
 * default choices and mirrors positions for Arabic. The Load handler then fills the read-only
 * strategy name. The secure button checks the inputs in a fixed order, fills a
 * cls_TradingStrategyFileInfo and hands it to SecureTradingStrategy with CallBackMethod. The
 * folder path closes the dialog at once on success, while the email path shows a progress label
 * and waits for the callback.
 */
using System;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.DatePicker;
using FenvoVo.Forms.MessageBox.Service;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    /// <inheritdoc />
    /// <summary>
    ///     Description of BackTesting_SecuringStrategy.
    /// </summary>
    public class BackTestingSecuringStrategyDialog : global::FenvoVo.CustomControls.CustomDialogBox
    {
        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="BackTestingSecuringStrategyDialog" /> class.
        /// </summary>
        public BackTestingSecuringStrategyDialog(string strategyId)
        {
            try
            {
                // Stored first because the Load handler and btnSecure_Click both read the id later
                // to look up and secure the strategy.
                this._strategyId = strategyId;
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
                // InitializeComponent creates the components container, sets the 535x389 client
                // size and hooks the Load handler; InitDesigner then creates and places every
                // child control on top of that.
                this.InitializeComponent();
                this.InitDesigner();
                this.IsResizable = false;
                this.ShowMaxButton = false;
                this.ShowMinButton = false;
                // The order matters: texts and default choices are applied before UpdateLayout,
                // because UpdateLayout mirrors positions from each control's current Size, which
                // auto-sized controls may change when their text is set.
                this.SetControlsDirection();
                this.SetControlsText();
                this.setControlsProperties();
                this.UpdateLayout();
            }
            catch (Exception ex)
            {
                // A failure in any step is only logged, so the dialog can still be shown with some
                // controls unplaced, untranslated or left at their defaults.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion Constructor

        #region GUI-Methods

        /// <summary>
        /// Creates every control, wires its event handlers at creation time, and places the
        /// controls on the form or in one of the two panels; child coordinates inside pnlAuth and
        /// pnlExpiry are relative to that panel, not to the form.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                this.lblStrategyName = new CustomLabel();
                this.lblSecurityProgress = new CustomLabel();
                this.txtStrategyName = new CustomTextBox();
                this.lblValidGroup = new CustomLabel();
                this.radForAllServerUsers = new CustomRadioButton();
                // Only radForAllServerUsers gets a CheckedChanged handler; that handler keeps
                // radSelectedUsersOnly opposite to it and enables txtUserName, so the pair is kept
                // in step from this side only.
                this.radForAllServerUsers.CheckedChanged += this.rdoAllUsers_CheckedChanged;
                this.radSelectedUsersOnly = new CustomRadioButton();
                this.txtUserName = new CustomTextBox();
                this.lblExpiry = new CustomLabel();
                this.radNoExpiry = new CustomRadioButton();
                this.radSpecificExpiryDate = new CustomRadioButton();
                // Likewise only radNoExpiry is hooked; its handler drives radSpecificExpiryDate
                // and dtpValidTill.
                this.radNoExpiry.CheckedChanged += this.rdoNoExpiry_CheckedChanged;
                this.dtpValidTill = new CustomDatePicker();
                this.chkSendStrategyByEmail = new CustomCheckBox();
                this.chkSendStrategyByEmail.CheckedChanged += this.ChkSendStrategyByEmailCheckedChanged;
                this.txtSendStrategyByEmail = new CustomTextBox();
                this.btnSecure = new CustomButton();
                this.btnSecure.Click += this.btnSecure_Click;
                this.btnCancel = new CustomButton();
                this.btnCancel.Click += this.btnCancel_Click;
                this.pnlAuth = new System.Windows.Forms.Panel();
                this.pnlExpiry = new System.Windows.Forms.Panel();
                // Layout of the two panels and of the form is paused while controls are added and
                // resumed at the end, inner panels first and then the form.
                this.pnlAuth.SuspendLayout();
                this.pnlExpiry.SuspendLayout();
                this.SuspendLayout();
                //
                //lblStrategyName
                //
                this.lblStrategyName.AutoSize = true;
                this.lblStrategyName.BackColor = System.Drawing.Color.Transparent;
                // Form coordinates; this row, at Y 50, sits above pnlAuth, which starts at Y 90.
                this.lblStrategyName.Location = new System.Drawing.Point(15, 50);
                this.lblStrategyName.Name = bv.ajj.tE1kD1vbB(2001257685 ^ 2001213051);
                this.lblStrategyName.Size = new System.Drawing.Size(110, 20);
                this.lblStrategyName.NonResizableFont = true;
                //
                //txtStrategyName
                //
                this.txtStrategyName.HideSelection = true;
                this.txtStrategyName.Location = new System.Drawing.Point(145, 48);
                this.txtStrategyName.Name = bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996358765);
                this.txtStrategyName.SelectedText = bv.ajj.tE1kD1vbB(-1718390687 ^ -1718334063);
                this.txtStrategyName.SelectionLength = 0;
                this.txtStrategyName.SelectionStart = 0;
                this.txtStrategyName.Size = new System.Drawing.Size(350, 24);
                this.txtStrategyName.TabIndex = 0;
                this.txtStrategyName.NonResizableFont = true;
                // The strategy name is for display only; it is filled by the Load handler, and
                // btnSecure_Click still rejects it when it is empty.
                this.txtStrategyName.Readonly = true;
                //
                //lblValidGroup
                //
                this.lblValidGroup.AutoSize = true;
                this.lblValidGroup.BackColor = System.Drawing.Color.Transparent;
                // Panel-relative: X 15 inside pnlAuth, which itself sits at X 20 on the form.
                this.lblValidGroup.Location = new System.Drawing.Point(15, 10);
                this.lblValidGroup.Name = bv.ajj.tE1kD1vbB(-1755728575 ^ -1755771519);
                this.lblValidGroup.Size = new System.Drawing.Size(100, 20);
                this.lblValidGroup.NonResizableFont = true;
                //
                //radForAllServerUsers
                //
                this.radForAllServerUsers.AutoSize = true;
                this.radForAllServerUsers.BackColor = System.Drawing.Color.Transparent;
                this.radForAllServerUsers.Location = new System.Drawing.Point(125, 10);
                this.radForAllServerUsers.Name = bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 19686496);
                this.radForAllServerUsers.Size = new System.Drawing.Size(100, 24);
                this.radForAllServerUsers.TabIndex = 4;
                this.radForAllServerUsers.TabStop = true;
                this.radForAllServerUsers.UseVisualStyleBackColor = false;
                this.radForAllServerUsers.NonResizableFont = true;
                //
                //radSelectedUsersOnly
                //
                this.radSelectedUsersOnly.AutoSize = true;
                this.radSelectedUsersOnly.BackColor = System.Drawing.Color.Transparent;
                this.radSelectedUsersOnly.Location = new System.Drawing.Point(125, 40);
                this.radSelectedUsersOnly.Name = bv.ajj.tE1kD1vbB(80464608 ^ 80441876);
                this.radSelectedUsersOnly.Size = new System.Drawing.Size(100, 24);
                this.radSelectedUsersOnly.TabIndex = 5;
                this.radSelectedUsersOnly.TabStop = true;
                this.radSelectedUsersOnly.UseVisualStyleBackColor = false;
                this.radSelectedUsersOnly.NonResizableFont = true;
                //
                //txtUserName
                //
                this.txtUserName.HideSelection = true;
                // Placed just right of radSelectedUsersOnly, whose X of 125 plus width 100 ends at
                // 225, so the text box reads as that option's input.
                this.txtUserName.Location = new System.Drawing.Point(225, 40);
                this.txtUserName.Name = bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 561978242);
                this.txtUserName.SelectedText = bv.ajj.tE1kD1vbB(-2021724379 ^ -2021779911);
                this.txtUserName.SelectionLength = 0;
                this.txtUserName.SelectionStart = 0;
                this.txtUserName.Size = new System.Drawing.Size(200, 24);
                this.txtUserName.TabIndex = 6;
                this.txtUserName.NonResizableFont = true;
                //
                //lblExpiry
                //
                this.lblExpiry.AutoSize = true;
                this.lblExpiry.BackColor = System.Drawing.Color.Transparent;
                this.lblExpiry.Location = new System.Drawing.Point(15, 10);
                this.lblExpiry.Name = bv.ajj.tE1kD1vbB(-655458288 ^ -655476424);
                this.lblExpiry.Size = new System.Drawing.Size(100, 20);
                this.lblExpiry.NonResizableFont = true;
                //
                //radNoExpiry
                //
                this.radNoExpiry.AutoSize = true;
                this.radNoExpiry.BackColor = System.Drawing.Color.Transparent;
                this.radNoExpiry.Location = new System.Drawing.Point(125, 10);
                this.radNoExpiry.Name = bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -473296220);
                this.radNoExpiry.Size = new System.Drawing.Size(100, 24);
                this.radNoExpiry.TabIndex = 7;
                this.radNoExpiry.TabStop = true;
                this.radNoExpiry.UseVisualStyleBackColor = false;
                this.radNoExpiry.NonResizableFont = true;
                //
                //radSpecificExpiryDate
                //
                this.radSpecificExpiryDate.AutoSize = true;
                this.radSpecificExpiryDate.BackColor = System.Drawing.Color.Transparent;
                this.radSpecificExpiryDate.Location = new System.Drawing.Point(125, 40);
                this.radSpecificExpiryDate.Name = bv.ajj.tE1kD1vbB(-1624486835 ^ -1624443603);
                this.radSpecificExpiryDate.Size = new System.Drawing.Size(100, 24);
                this.radSpecificExpiryDate.TabIndex = 8;
                this.radSpecificExpiryDate.TabStop = true;
                this.radSpecificExpiryDate.UseVisualStyleBackColor = false;
                this.radSpecificExpiryDate.NonResizableFont = true;
                //
                //dtpValidTill
                //
                this.dtpValidTill.Location = new System.Drawing.Point(225, 40);
                this.dtpValidTill.Name = bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089872799);
                this.dtpValidTill.Size = new System.Drawing.Size(200, 24);
                this.dtpValidTill.TabIndex = 9;
                // The default expiry date is the current moment; with DateOnly set later and the
                // day number truncated in btnSecure_Click, only the day is used.
                this.dtpValidTill.Value = DateTime.Now;
                //
                //chkSendStrategyByEmail
                //
                this.chkSendStrategyByEmail.BackColor = System.Drawing.Color.Transparent;
                // Placed below the stacked panels; pnlExpiry starts at Y 160 and is 70 high, so it
                // ends at Y 230.
                this.chkSendStrategyByEmail.Location = new System.Drawing.Point(36, 260);
                this.chkSendStrategyByEmail.Name = bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675587852);
                this.chkSendStrategyByEmail.UseVisualStyleBackColor = false;
                this.chkSendStrategyByEmail.NonResizableFont = true;
                this.chkSendStrategyByEmail.Size = new System.Drawing.Size(180, 24);
                this.chkSendStrategyByEmail.NonResizableFont = true;
                //
                //txtSendStrategyByEmail
                //
                this.txtSendStrategyByEmail.HideSelection = true;
                this.txtSendStrategyByEmail.Location = new System.Drawing.Point(244, 260);
                this.txtSendStrategyByEmail.Name = bv.ajj.tE1kD1vbB(-1982731255 ^ -1982775543);
                this.txtSendStrategyByEmail.SelectedText = bv.ajj.tE1kD1vbB(1216156971 ^ 1216097499);
                this.txtSendStrategyByEmail.SelectionLength = 0;
                this.txtSendStrategyByEmail.SelectionStart = 0;
                this.txtSendStrategyByEmail.Size = new System.Drawing.Size(250, 24);
                this.txtSendStrategyByEmail.TabIndex = 0;
                this.txtSendStrategyByEmail.NonResizableFont = true;
                // Clicking the address box ticks the check box, and
                // ChkSendStrategyByEmailCheckedChanged then enables the box.
                this.txtSendStrategyByEmail.MouseClick +=
                    this.TxtSendStrategyByEmailClick;
                //
                //lblSecurityProgress
                //
                this.lblSecurityProgress.AutoSize = true;
                this.lblSecurityProgress.BackColor = System.Drawing.Color.Transparent;
                // Hidden by setControlsProperties; it is shown only while an email request waits
                // for CallBackMethod.
                this.lblSecurityProgress.Location = new System.Drawing.Point(242, 300);
                this.lblSecurityProgress.Name = bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -972444402);
                this.lblSecurityProgress.Size = new System.Drawing.Size(200, 20);
                this.lblSecurityProgress.NonResizableFont = true;
                //
                //btnSecure
                //
                this.btnSecure.Text = bv.ajj.tE1kD1vbB(-480441820 ^ -480388844);
                this.btnSecure.Location = new System.Drawing.Point(334, 355);
                this.btnSecure.Name = bv.ajj.tE1kD1vbB(1826026672 ^ 1825984148);
                this.btnSecure.Size = new System.Drawing.Size(75, 22);
                this.btnSecure.TabIndex = 31;
                this.btnSecure.NonResizableFont = true;
                //
                //btnCancel
                //
                this.btnCancel.Text = bv.ajj.tE1kD1vbB(-640206263 ^ -640213661);
                this.btnCancel.Location = new System.Drawing.Point(419, 355);
                this.btnCancel.Name = bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200455624);
                this.btnCancel.Size = new System.Drawing.Size(75, 22);
                this.btnCancel.TabIndex = 32;
                this.btnCancel.NonResizableFont = true;
                //
                //pnlAuth
                //
                this.pnlAuth.BackColor = System.Drawing.Color.Transparent;
                this.pnlAuth.Controls.Add(this.lblValidGroup);
                this.pnlAuth.Controls.Add(this.radForAllServerUsers);
                this.pnlAuth.Controls.Add(this.radSelectedUsersOnly);
                this.pnlAuth.Controls.Add(this.txtUserName);
                // The two panels are stacked with no gap: pnlAuth covers Y 90 to 160, and
                // pnlExpiry starts at Y 160.
                this.pnlAuth.Location = new System.Drawing.Point(20, 90);
                this.pnlAuth.Name = bv.ajj.tE1kD1vbB(-1391946383 ^ -1391972533);
                this.pnlAuth.Size = new System.Drawing.Size(495, 70);
                // The panel's mouse-down handler tests whether the click falls within
                // txtUserName's bounds and, if so, switches to the selected-users option.
                this.pnlAuth.MouseDown += this.pnlAuth_MouseDown;
                //
                //pnlExpiry
                //
                this.pnlExpiry.BackColor = System.Drawing.Color.Transparent;
                this.pnlExpiry.Controls.Add(this.lblExpiry);
                this.pnlExpiry.Controls.Add(this.radNoExpiry);
                this.pnlExpiry.Controls.Add(this.radSpecificExpiryDate);
                this.pnlExpiry.Controls.Add(this.dtpValidTill);
                this.pnlExpiry.Location = new System.Drawing.Point(20, 160);
                this.pnlExpiry.Name = bv.ajj.tE1kD1vbB(-1391946383 ^ -1391972547);
                this.pnlExpiry.Size = new System.Drawing.Size(495, 70);
                this.pnlExpiry.MouseDown += this.pnlExpiry_MouseDown;
                //
                //BackTesting_SecuringStrategy
                //
                this.Controls.Add(this.pnlExpiry);
                this.Controls.Add(this.btnCancel);
                this.Controls.Add(this.btnSecure);
                this.Controls.Add(this.txtStrategyName);
                this.Controls.Add(this.chkSendStrategyByEmail);
                this.Controls.Add(this.txtSendStrategyByEmail);
                this.Controls.Add(this.lblStrategyName);
                this.Controls.Add(this.lblSecurityProgress);
                this.Controls.Add(this.pnlAuth);
                // The form-level handler does the same for the email address box, which is a
                // direct child of the form, so form coordinates match its Location.
                this.MouseDown += this.Form1_MouseDown;
                this.pnlAuth.ResumeLayout(false);
                this.pnlAuth.PerformLayout();
                this.pnlExpiry.ResumeLayout(false);
                this.pnlExpiry.PerformLayout();
                this.ResumeLayout(false);
                this.PerformLayout();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Only the form's RightToLeft flag is set here; it does not move child controls, so
        /// UpdateLayout mirrors their positions separately.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsText()
        {
            try
            {
                // Every text is built by ArabizingFormText from a string returned by
                // bv.ajj.tE1kD1vbB and an integer argument, and each control gets its own integer.
                this.TitleText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                    bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675620218), 0);
                this.lblStrategyName.Text =
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                        bv.ajj.tE1kD1vbB(2102383723 ^ 2102368461), 1);
                this.lblSecurityProgress.Text =
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                        bv.ajj.tE1kD1vbB(-655458288 ^ -655438666), 15);
                this.lblValidGroup.Text =
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                        bv.ajj.tE1kD1vbB(1866453575 ^ 1866440417), 2);
                this.radForAllServerUsers.Text =
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                        bv.ajj.tE1kD1vbB(1384818230 ^ 1384835728), 3);
                this.radSelectedUsersOnly.Text =
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                        bv.ajj.tE1kD1vbB(50855004 ^ 50835706), 4);
                this.lblExpiry.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                    bv.ajj.tE1kD1vbB(2102383723 ^ 2102368461), 5);
                this.radNoExpiry.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                    bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035327333), 6);
                this.radSpecificExpiryDate.Text =
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                        bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072498182), 7);
                this.chkSendStrategyByEmail.Text =
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                        bv.ajj.tE1kD1vbB(-553394129 ^ -553407351), 8);
                this.btnSecure.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                    bv.ajj.tE1kD1vbB(-850146419 ^ -850163925), 9);
                this.btnCancel.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                    bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211360605), 10);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Sets the initial choices: all users, no expiry, no email and a hidden progress label.
        /// Setting radForAllServerUsers and radNoExpiry to true raises their CheckedChanged
        /// handlers when the value changes, and those handlers uncheck the partner option and
        /// disable txtUserName and dtpValidTill.
        /// </summary>
        private void setControlsProperties()
        {
            try
            {
                this.radForAllServerUsers.Checked = true;
                this.radSelectedUsersOnly.Checked = false;
                this.radNoExpiry.Checked = true;
                this.radSpecificExpiryDate.Checked = false;
                // Restricts the picker to dates, which fits the whole-day number that
                // btnSecure_Click stores.
                this.dtpValidTill.DateOnly = true;
                this.chkSendStrategyByEmail.Checked = false;
                this.lblSecurityProgress.Visible = false;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// For Arabic only, mirrors each control horizontally inside its container as newX =
        /// containerWidth - controlWidth - oldX, keeping Y. For example, lblValidGroup (width 100,
        /// X 15) inside pnlAuth (width 495) moves to 495 - 100 - 15 = 380. Applying the formula a
        /// second time restores the old positions, so it must run exactly once.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    this.lblStrategyName.Location = new System.Drawing.Point(
                        this.Width - this.lblStrategyName.Size.Width - this.lblStrategyName.Location.X,
                        this.lblStrategyName.Location.Y);
                    this.txtStrategyName.Location = new System.Drawing.Point(
                        this.Width - this.txtStrategyName.Size.Width - this.txtStrategyName.Location.X,
                        this.txtStrategyName.Location.Y);
                    this.lblValidGroup.Location = new System.Drawing.Point(
                        this.pnlAuth.Width - this.lblValidGroup.Size.Width - this.lblValidGroup.Location.X,
                        this.lblValidGroup.Location.Y);
                    this.radForAllServerUsers.Location = new System.Drawing.Point(
                        this.pnlAuth.Width - this.radForAllServerUsers.Size.Width -
                        this.radForAllServerUsers.Location.X,
                        this.radForAllServerUsers.Location.Y);
                    this.radSelectedUsersOnly.Location = new System.Drawing.Point(
                        this.pnlAuth.Width - this.radSelectedUsersOnly.Size.Width - this.radSelectedUsersOnly.Location.X,
                        this.radSelectedUsersOnly.Location.Y);
                    // Example: 495 - 200 - 225 = 70, and radSelectedUsersOnly moves to 495 - 100 -
                    // 125 = 270, so the text box ends at 270 and still sits beside the radio
                    // button, now on its left.
                    this.txtUserName.Location = new System.Drawing.Point(
                        this.pnlAuth.Width - this.txtUserName.Size.Width - this.txtUserName.Location.X,
                        this.txtUserName.Location.Y);
                    this.lblExpiry.Location = new System.Drawing.Point(
                        this.pnlExpiry.Width - this.lblExpiry.Size.Width - this.lblExpiry.Location.X,
                        this.lblExpiry.Location.Y);
                    this.radNoExpiry.Location = new System.Drawing.Point(
                        this.pnlExpiry.Width - this.radNoExpiry.Size.Width - this.radNoExpiry.Location.X,
                        this.radNoExpiry.Location.Y);
                    this.radSpecificExpiryDate.Location = new System.Drawing.Point(
                        this.pnlExpiry.Width - this.radSpecificExpiryDate.Size.Width -
                        this.radSpecificExpiryDate.Location.X,
                        this.radSpecificExpiryDate.Location.Y);
                    this.dtpValidTill.Location = new System.Drawing.Point(
                        this.pnlExpiry.Width - this.dtpValidTill.Size.Width - this.dtpValidTill.Location.X,
                        this.dtpValidTill.Location.Y);
                    // The panels are mirrored against the form width, while their children were
                    // mirrored against the panel width above, so each child keeps its place
                    // relative to its own panel.
                    this.pnlAuth.Location = new System.Drawing.Point(
                        this.Width - this.pnlAuth.Size.Width - this.pnlAuth.Location.X, this.pnlAuth.Location.Y);
                    this.pnlExpiry.Location = new System.Drawing.Point(
                        this.Width - this.pnlExpiry.Size.Width - this.pnlExpiry.Location.X, this.pnlExpiry.Location.Y);
                    // Form-level controls use this.Width, the outer width of the form, rather than
                    // the 535 client width set in InitializeComponent.
                    this.chkSendStrategyByEmail.Location = new System.Drawing.Point(
                        this.Width - this.chkSendStrategyByEmail.Size.Width - this.chkSendStrategyByEmail.Location.X,
                        this.chkSendStrategyByEmail.Location.Y);
                    this.txtSendStrategyByEmail.Location = new System.Drawing.Point(
                        this.Width - this.txtSendStrategyByEmail.Size.Width - this.txtSendStrategyByEmail.Location.X,
                        this.txtSendStrategyByEmail.Location.Y);
                    this.lblSecurityProgress.Location = new System.Drawing.Point(
                        this.Width - this.lblSecurityProgress.Size.Width - this.lblSecurityProgress.Location.X,
                        this.lblSecurityProgress.Location.Y);
                    this.btnSecure.Location = new System.Drawing.Point(
                        this.Width - this.btnSecure.Size.Width - this.btnSecure.Location.X,
                        this.btnSecure.Location.Y);
                    this.btnCancel.Location = new System.Drawing.Point(
                        this.Width - this.btnCancel.Size.Width - this.btnCancel.Location.X,
                        this.btnCancel.Location.Y);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs on both checking and unchecking radForAllServerUsers and sets radSelectedUsersOnly
        /// to the opposite state. The user-name box is enabled only while the selected-users option
        /// is in effect.
        /// </summary>
        private void rdoAllUsers_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.radSelectedUsersOnly.Checked = !this.radForAllServerUsers.Checked;
                this.txtUserName.Enabled = !this.radForAllServerUsers.Checked;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Mirrors rdoAllUsers_CheckedChanged for the expiry pair: the date picker is enabled only
        /// while a specific date is chosen.
        /// </summary>
        private void rdoNoExpiry_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.radSpecificExpiryDate.Checked = !this.radNoExpiry.Checked;
                this.dtpValidTill.Enabled = !this.radNoExpiry.Checked;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Keeps the address box enabled exactly while email sending is ticked.
        /// </summary>
        private void ChkSendStrategyByEmailCheckedChanged(object sender, EventArgs e)
        {
            this.txtSendStrategyByEmail.Enabled = this.chkSendStrategyByEmail.Checked;
        }

        private void TxtSendStrategyByEmailClick(object sender, EventArgs e)
        {
            this.chkSendStrategyByEmail.Checked = true;
        }

        /// <summary>
        /// Builds and submits the securing request. The button is disabled at the start to block
        /// repeated clicks, and every early return re-enables it. The checks run in this order:
        /// strategy name, user name when one user is chosen, then for email the internet connection
        /// and the address, or otherwise a folder choice.
        /// </summary>
        private void btnSecure_Click(object sender, EventArgs e)
        {
            try
            {
                this.btnSecure.Enabled = false;
                TickerChartLive.Services.BackTesting.cls_TradingStrategyFileInfo info =
                    new TickerChartLive.Services.BackTesting.cls_TradingStrategyFileInfo
                    {
                        StrategyId = this._strategyId
                    };
                info.StrategyName = this.txtStrategyName.Text;
                // The name can be empty if the Load handler failed to fill it.
                if (string.IsNullOrEmpty(info.StrategyName))
                {
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                                bv.ajj.tE1kD1vbB(1163703703 ^ 1163700899), 0),
                            string.Empty,
                            TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                                bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 72021895), 18)), this,
                        false);
                    this.btnSecure.Enabled = true;
                    return;
                }

                // The all-users case sends the value returned by bv.ajj.tE1kD1vbB; it is replaced
                // only when the selected-users option is checked.
                info.UserName = bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765357556);
                if (this.radSelectedUsersOnly.Checked)
                {
                    // Trimmed before the empty check, so a name made only of spaces is rejected as
                    // empty.
                    info.UserName = this.txtUserName.Text.Trim();
                    if (string.IsNullOrEmpty(info.UserName))
                    {
                        MessageBoxService.ShowMessageBox(
                            new ErrorMessageBoxParams(
                                TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                                    bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 373565363), 0),
                                string.Empty,
                                TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                                    bv.ajj.tE1kD1vbB(-(473256990) ^ -473241788), 11)), this,
                            false);
                        this.btnSecure.Enabled = true;
                        return;
                    }
                }

                // -1 means no expiry; it is replaced only when a specific date is chosen.
                info.ValidTill = -1;
                if (this.radSpecificExpiryDate.Checked)
                {
                    // ToOADate counts days from 30 Dec 1899 with the time of day as a fraction,
                    // and the int cast drops the fraction. For example, 2.5 (noon on 1 Jan 1900)
                    // becomes day 2.
                    info.ValidTill = (int) this.dtpValidTill.Value.ToOADate();
                }

                if (this.chkSendStrategyByEmail.Checked)
                {
                    // The connection is checked before the address, so an offline user gets the
                    // connection message even if the address is also invalid.
                    if (!TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance
                            .IsConnectedToInternet)
                    {
                        //not connected
                        MessageBoxService.ShowMessageBox(
                            new ErrorMessageBoxParams(
                                TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                                    bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675607272), 0),
                                string.Empty,
                                TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                                    bv.ajj.tE1kD1vbB(-1253007126 ^ -1252987828), 17)), this,
                            false);
                        this.btnSecure.Enabled = true;
                        return;
                    }

                    info.EmailAddress = this.txtSendStrategyByEmail.Text.Trim();
                    // The empty check comes first, so IsValidEmail never sees an empty string.
                    if (string.IsNullOrEmpty(info.EmailAddress) || !Common.ValidatorUtils.IsValidEmail(info.EmailAddress)
                    )
                    {
                        MessageBoxService.ShowMessageBox(
                            new ErrorMessageBoxParams(
                                TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                                    bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1998025930), 0),
                                string.Empty,
                                TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                                    bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083862822), 12)), this,
                            false);
                        this.btnSecure.Enabled = true;
                        return;
                    }

                    // Only the email path sets SendEmail; OutputPath stays unset on this path.
                    info.SendEmail = true;
                }
                else
                {
                    System.Windows.Forms.FolderBrowserDialog f = new System.Windows.Forms.FolderBrowserDialog
                    {
                        Description =
                            TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                                bv.ajj.tE1kD1vbB(50855004 ^ 50802460), 3)
                    };
                    // Cancelling the folder choice aborts the request and re-enables the button.
                    if (f.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        this.btnSecure.Enabled = true;
                        return;
                    }

                    // The file path is the chosen folder, a directory separator, the untrimmed
                    // strategy name, the string from bv.ajj.tE1kD1vbB, and the trading-strategy
                    // file extension, in that order.
                    info.OutputPath = f.SelectedPath + System.IO.Path.DirectorySeparatorChar + this.txtStrategyName.Text +
                                      bv.ajj.tE1kD1vbB(-1522168350 ^ -1522158522) +
                                      Common.FilesPaths.TRADING_STRATEGY_FILE_EXTENSION;
                }

                // A true result means the request was accepted. The folder path is treated as
                // finished and the dialog closes with OK. The email path leaves the button
                // disabled and shows the progress label until CallBackMethod reports the result.
                if (TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_ImportExportStrategies.GetInstance
                    .SecureTradingStrategy(
                        info,
                        this.CallBackMethod))
                {
                    if (!this.chkSendStrategyByEmail.Checked)
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        //wait for call back response.
                        this.lblSecurityProgress.Visible = true;
                    }
                }
                else
                {
                    // A false result leaves the dialog open with the button enabled again, so the
                    // user can retry.
                    this.btnSecure.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception during the request shows a generic error, re-enables the button
                // and logs the exception.
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                            bv.ajj.tE1kD1vbB(2001257685 ^ 2001263585), 0),
                        string.Empty,
                        TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                            bv.ajj.tE1kD1vbB(-390272926 ^ -390311190), 2)), this,
                    false);
                this.btnSecure.Enabled = true;
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Receives the result of an email-path request. It first hides the progress label and
        /// re-enables the button in every case, then handles the result: an expired session closes
        /// the dialog with Cancel, a failure shows an error and leaves the dialog open, and a
        /// success shows a success message and then sets DialogResult to OK.
        /// </summary>
        private void CallBackMethod(
            TickerChartLive.Loaders.Base.LoaderResponse<bool> response)
        {
            try
            {
                this.lblSecurityProgress.Visible = false;
                this.btnSecure.Enabled = true;
                if (response.IsSessionExpired)
                {
                    //token is expires
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    this.Close();
                }
                else if (!response.IsSuccess)
                {
                    //there is an error in strategy securing process
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                                bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 326188821), 0),
                            string.Empty,
                            TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                                bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -58966320), 14)), this,
                        false);
                    this.btnSecure.Enabled = true;
                }
                else
                {
                    MessageBoxService.ShowMessageBox(
                        new SuccessMessageBoxParams(
                            TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                                bv.ajj.tE1kD1vbB(592191197 ^ 592183785), 0),
                            string.Empty,
                            TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(
                                bv.ajj.tE1kD1vbB(-1361941312 ^ -1361960858), 16)), this,
                        false);
                    // Setting DialogResult on a form shown modally closes it, so no Close call is
                    // needed here.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Setting DialogResult to Cancel closes the dialog when it is shown modally.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// e is in pnlAuth coordinates, the same space as txtUserName.Location because the text box
        /// is a child of this panel; the bounds test includes the edges.
        /// </summary>
        private void pnlAuth_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.X >= this.txtUserName.Location.X &&
                e.X <= this.txtUserName.Location.X + this.txtUserName.Width &&
                e.Y >= this.txtUserName.Location.Y && e.Y <= this.txtUserName.Location.Y + this.txtUserName.Height)
            {
                // Unchecking this option first runs rdoAllUsers_CheckedChanged, which checks the
                // selected-users option and enables txtUserName before it receives focus.
                this.radForAllServerUsers.Checked = false;
                this.txtUserName.Focus();
            }
        }

        /// <summary>
        /// Same bounds test as pnlAuth_MouseDown, applied to dtpValidTill in pnlExpiry coordinates.
        /// </summary>
        private void pnlExpiry_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.X >= this.dtpValidTill.Location.X &&
                e.X <= this.dtpValidTill.Location.X + this.dtpValidTill.Width &&
                e.Y >= this.dtpValidTill.Location.Y && e.Y <= this.dtpValidTill.Location.Y + this.dtpValidTill.Height)
            {
                // rdoNoExpiry_CheckedChanged then selects the specific-date option and enables the
                // picker before it is focused.
                this.radNoExpiry.Checked = false;
                this.dtpValidTill.Focus();
            }
        }

        /// <summary>
        /// Tests the click against txtSendStrategyByEmail in form coordinates, since the address
        /// box is a direct child of the form.
        /// </summary>
        private void Form1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.X >= this.txtSendStrategyByEmail.Location.X &&
                e.X <= this.txtSendStrategyByEmail.Location.X + this.txtSendStrategyByEmail.Width &&
                e.Y >= this.txtSendStrategyByEmail.Location.Y &&
                e.Y <= this.txtSendStrategyByEmail.Location.Y + this.txtSendStrategyByEmail.Height)
            {
                // Ticking the box first runs ChkSendStrategyByEmailCheckedChanged, which enables
                // the address box so that it can take focus.
                this.chkSendStrategyByEmail.Checked = true;
                this.txtSendStrategyByEmail.Focus();
            }
        }

        /// <summary>
        /// Looks up the strategy by _strategyId and shows its title, which is passed through the
        /// right-to-left helper when the UI is Arabic. If the lookup or title call throws, the
        /// error is logged and the name is left as it was.
        /// </summary>
        private void frm_BackTesting_SecuringStrategy_Load(object sender, EventArgs e)
        {
            try
            {
                TickerChartLive.Services.BackTesting.cls_BackTesting_Info info =
                    TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.GetStrategy(
                        this._strategyId);
                this.txtStrategyName.Text = Common.TextUtils.InforceRightToLeftDirectionForArarbicString(
                    Common.GlobalFlags.IsArabic,
                    TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Operation.Instance
                        .GetStrategyTitle(
                            info.Identifier));
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion GUI-Methods

        /// <summary>
        /// Disposes the components container created in InitializeComponent; the base Form dispose
        /// handles the controls in the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Called from the constructor before InitDesigner. It sets AutoScaleMode to Font,
        /// replacing the value the constructor set just before the call, and registers the Load
        /// handler that fills the strategy name.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 389);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
            this.Load += this.frm_BackTesting_SecuringStrategy_Load;
        }

        #region Fields

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The controls are internal rather than private, so other code in the same assembly can
        /// reach them.
        /// </summary>
        internal CustomLabel lblStrategyName;
        internal CustomLabel lblSecurityProgress;
        internal CustomTextBox txtStrategyName;
        internal CustomLabel lblValidGroup;
        internal CustomRadioButton radForAllServerUsers;
        internal CustomRadioButton radSelectedUsersOnly;
        internal CustomTextBox txtUserName;
        internal CustomLabel lblExpiry;
        internal CustomRadioButton radNoExpiry;
        internal CustomRadioButton radSpecificExpiryDate;
        internal CustomDatePicker dtpValidTill;
        internal CustomCheckBox chkSendStrategyByEmail;
        internal CustomTextBox txtSendStrategyByEmail;
        internal CustomButton btnSecure;
        internal CustomButton btnCancel;
        internal System.Windows.Forms.Panel pnlAuth;
        internal System.Windows.Forms.Panel pnlExpiry;
        /// <summary>
        /// The id of the strategy being secured; it is set once by the constructor and read by the
        /// Load handler and btnSecure_Click.
        /// </summary>
        private string _strategyId;

        #endregion Fields
    }
}
