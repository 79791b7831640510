/*
 * Shows and edits the InitialCapital and Commission strings of a
 * clsApplicationProperties_StrategyBackTesting object, with a button that resets both to the
 * values a freshly constructed instance carries. The constructor runs a fixed chain: designer
 * setup, storing the properties object, building the controls in code, setting direction and text,
 * mirroring positions for Arabic, enabling buffered painting, then filling the text boxes.
 * ReloadProperties copies object values into the boxes. GetProperties copies typed text back, so
 * edits reach the object only when a caller invokes it. Each method catches exceptions and logs
 * them through ServerLogger instead of throwing.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.TextTranslation;
using FenvoVo.CustomControls;
using FenvoVo.Forms;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive_Properties;
namespace TickerChartLive.Views.Controls.ApplicationSettings
{
	public partial class ApplicationStrategyBackTestingSettingsControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Source for ReloadProperties and target for GetProperties; the reset button also writes
		/// default values into it.
		/// </summary>
		private clsApplicationProperties_StrategyBackTesting properties;
		internal FenvoVo.CustomControls.CustomLabel lblIntialCapital;
		internal FenvoVo.CustomControls.CustomTextBox txtIntialCapital;
		internal FenvoVo.CustomControls.CustomLabel lblCommission;
		internal FenvoVo.CustomControls.CustomTextBox txtCommission;
		internal FenvoVo.CustomControls.CustomButton.CustomButton btnRestoreToDefault;

		/// <summary>
		/// Because the whole sequence sits in one try, a failing step leaves a partly built control
		/// and only a logged error.
		/// </summary>
		public ApplicationStrategyBackTestingSettingsControl(clsApplicationProperties_StrategyBackTesting properties)
            {
                try
                {
                    // InitializeComponents
                    this.AutoScaleMode = AutoScaleMode.None;
                    // InitializeComponent sets AutoScaleMode back to Font and fixes the size at
                    // 562 by 532, the Width that UpdateLayout mirrors against.
                    InitializeComponent();

                    // Must be stored before ReloadProperties at the end; a null argument makes
                    // that call throw inside its own try and only be logged.
                    this.properties = properties;

                    //3- initialize designer
                    InitDesigner();

                    //4- Set controls direction
                    SetControlsDirection();

                    //5- Set controls text
                    SetControlsText();

                    //6- Update Layout if is arabic
                    UpdateLayout();
                    // Together these three styles make the control paint everything in WM_PAINT
                    // through an off-screen buffer, which reduces flicker.
                    this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                    this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                    this.SetStyle(ControlStyles.UserPaint, true);

                    //load the actual proppperties
                    ReloadProperties();
                }
                catch (Exception exp)
                {
                    ServerLogger.Instance.LogError(exp);
                }
            }
		private void InitDesigner()
            {
                try
                {
                    this.lblIntialCapital = new FenvoVo.CustomControls.CustomLabel();
                    this.lblCommission = new FenvoVo.CustomControls.CustomLabel();
                    this.txtIntialCapital = new FenvoVo.CustomControls.CustomTextBox();
                    this.txtCommission = new FenvoVo.CustomControls.CustomTextBox();
                    this.btnRestoreToDefault = new FenvoVo.CustomControls.CustomButton.CustomButton();
                    // The click handler is wired as soon as the button exists, before its layout
                    // properties are set.
                    this.btnRestoreToDefault.Click += this.btnRestoreToDefault_Click;
                    // Layout is suspended while properties are set and controls are added, so one
                    // layout pass runs at PerformLayout.
                    this.SuspendLayout();
                    // 
                    // lblIntialCapital
                    // 
                    this.lblIntialCapital.BackColor = System.Drawing.Color.Transparent;
                    // Labels sit at X=19 and text boxes at X=230, with rows 30 pixels apart (Y 20
                    // and 50).
                    this.lblIntialCapital.Location = new System.Drawing.Point(19, 20);
                    this.lblIntialCapital.Name = "lblApplyNews";
                    this.lblIntialCapital.Size = new System.Drawing.Size(210, 18);
                    this.lblIntialCapital.TabIndex = 0;
                    this.lblIntialCapital.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    lblIntialCapital.NonResizableFont = true;

                    //
                    // txtIntialCapital
                    //
                    this.txtIntialCapital.Location = new Point(230, 17);
                    this.txtIntialCapital.Name = "txtIntialCapital";
                    this.txtIntialCapital.Size = new Size(150, 24);
                    this.txtIntialCapital.TabIndex = 1;
                    this.txtIntialCapital.Text = "";
                    txtIntialCapital.NonResizableFont = true;
                    // 
                    // lblCommission
                    // 
                    this.lblCommission.BackColor = System.Drawing.Color.Transparent;
                    this.lblCommission.Location = new System.Drawing.Point(19, 50);
                    this.lblCommission.Name = "lblMTRGMsgInterval";
                    this.lblCommission.Size = new System.Drawing.Size(135, 18);
                    this.lblCommission.TabIndex = 0;
                    this.lblCommission.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    lblCommission.NonResizableFont = true;
                    // 
                    // txtCommission
                    // 
                    this.txtCommission.Location = new Point(230, 47);
                    this.txtCommission.Name = "txtMTRGMsgInterval";
                    this.txtCommission.Size = new Size(150, 24);
                    this.txtCommission.TabIndex = 1;
                    this.txtCommission.Text = "";
                    txtCommission.NonResizableFont = true;
                    // 
                    // btnRestoreToDefault
                    // 
                    this.btnRestoreToDefault.Location = new System.Drawing.Point(299, 492);
                    // Placed near the bottom of the 532-pixel-high control (Y=492).
                    this.btnRestoreToDefault.Name = "btnRestoreToDefault";
                    this.btnRestoreToDefault.Size = new Size(170, 22);
                    this.btnRestoreToDefault.TabIndex = 8;
                    this.btnRestoreToDefault.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    btnRestoreToDefault.NonResizableFont = true;

                    // 
                    // Controls
                    // 
                    this.Controls.Add(this.lblIntialCapital);
                    // The add order sets the z-order and the order in which UpdateLayout walks
                    // Controls.
                    this.Controls.Add(this.txtIntialCapital);
                    this.Controls.Add(this.lblCommission);
                    this.Controls.Add(this.txtCommission);
                    this.Controls.Add(this.btnRestoreToDefault);
                    //
                    this.ResumeLayout(false);
                    this.PerformLayout();
                }
                catch (Exception exp)
                {
                    ServerLogger.Instance.LogError(exp);
                }
            }

		private void SetControlsDirection()
            {
                try
                {
                    // Only the text direction changes here; control positions are mirrored
                    // separately in UpdateLayout.
                    if (GlobalFlags.IsArabic)
                        this.RightToLeft = RightToLeft.Yes;

                }
                catch (Exception exp)
                {
                    ServerLogger.Instance.LogError(exp);
                }
            }
		private void SetControlsText()
            {
                try
                {
                    // Each caption comes from ArabizingFormText, given the Arabic source text and
                    // a number.
                    lblIntialCapital.Text = TcTextTranslation.ArabizingFormText("المبلغ الرأسمالي", 1);
                    lblCommission.Text = TcTextTranslation.ArabizingFormText("العمولة", 2);
                    btnRestoreToDefault.Text = TcTextTranslation.ArabizingFormText("إعادة تعيين إلى الافتراضي", 48);
                }
                catch (Exception exp)
                {
                    ServerLogger.Instance.LogError(exp);
                }
            }
		private void UpdateLayout()
            {
                try
                {
                    // in case of the arabic layout
                    if (GlobalFlags.IsArabic)
                    {
                        // Mirrors each X as Width - control width - X; with Width 562,
                        // txtIntialCapital (X 230, width 150) moves to 182, lblIntialCapital (19,
                        // 210) to 333 and the button (299, 170) to 93. It needs the controls
                        // already added and the size already set, and a second run would flip them
                        // back.
                        foreach (Control control in Controls)
                        {
                            //___Flip.X
                            control.Location = new System.Drawing.Point(this.Width - control.Size.Width - control.Location.X, control.Location.Y);
                            //___~Flip.X
                            control.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        }
                    }
                }
                catch (Exception exp)
                {
                    // Any exception stops the loop, so some controls may be mirrored and others
                    // not.
                    ServerLogger.Instance.LogError(exp);
                }
            }
		public void ReloadProperties()
            {
                try
                {
                    // The strings are copied as they are, with no formatting or parsing.
                    txtIntialCapital.Text = properties.InitialCapital;
                    txtCommission.Text = properties.Commission;
                }
                catch (Exception exp)
                {
                    ServerLogger.Instance.LogError(exp);
                }
            }
		public void GetProperties()
            {
                try
                {
                    // Whatever text is typed is stored unchanged; no number check happens here.
                    properties.InitialCapital = txtIntialCapital.Text;
                    properties.Commission = txtCommission.Text;
                }
                catch (Exception exp)
                {
                    ServerLogger.Instance.LogError(exp);
                }
            }
		private void btnRestoreToDefault_Click(object sender, EventArgs e)
            {
                // The action is logged before the question appears, so declined resets are logged
                // as well.
                ServerLogger.Instance.LogAction(ServerLogMessageType.TestedAction, "", "");
                try
                {
                    // The yes/no box is owned by the form that hosts this control; only a Yes
                    // answer changes anything.
                    if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("هل ترغب حقاً باسترجاع الإعدادات الافتراضية لهذه الصفحة؟", 0), "", TcTextTranslation.ArabizingFormText("تأكيد", 3)), FindForm(), false) == DialogResult.Yes)
                    {
                        // A new instance supplies the defaults its constructor assigns; only these
                        // two values are copied into the existing object, then ReloadProperties
                        // refreshes the boxes.
                        clsApplicationProperties_StrategyBackTesting defaultproperties = new clsApplicationProperties_StrategyBackTesting();
                        this.properties.InitialCapital = defaultproperties.InitialCapital;
                        this.properties.Commission = defaultproperties.Commission;
                        ReloadProperties();
                    }
                }
                catch (Exception exp)
                {
                    ServerLogger.Instance.LogError(exp);
                }
            }
    }
}
