/*
 * Asks the user whether restoring screen properties to their defaults applies to every opened
 * screen of this type or only to the current one. The constructor calls InitializeComponent
 * (client size and placeholder title), InitDesign (creates, places and wires the controls from
 * that size), SetControlsText (translated texts, replacing the placeholder title) and UpdateLayout
 * (right-to-left mirroring) in that order. The choice is copied into ApplyProperties only when
 * Apply is clicked, so callers should read it only after an OK result.
 */
namespace TickerChartLive.Views.Dialogs.RestoreScreenPropertiesToDefault
{
    using Services.TextTranslation;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.CustomFlatButton;
    using FenvoVo.CustomControls.Forms;
    using TickerChartLive_Properties;
    using ObtaRia;
    using Common;

    /// <summary>
    /// This Dialog will appear to allow the User to choose to restore Properties to AllScreens and to This Screen Only
    /// </summary>
    public class RestorePropertiestoDefaultDialog : FlatDialog
    {
        #region Fields
        private CustomLabel lblMessage_Label;
        private CustomLabel lblChooseAWay_Label;
        private CustomRadioButton rdbApplyToAllscreens;
        private CustomRadioButton rdbApplyToCurrentScreen;
        private CustomFlatButton btnOk;
        private CustomFlatButton btnCancel;
        private IContainer components;
        #endregion

        #region Properties
        /// <summary>
        /// Holds the enum's default value until BtnOK_Click assigns it; Cancel leaves it unchanged.
        /// </summary>
        private ApplyPropertiesTo _applyProperties;
        /// <summary>
        /// Gets Or Sets the Applying Properties Way
        /// </summary>
        public ApplyPropertiesTo ApplyProperties { get { return _applyProperties; } set { _applyProperties = value; } }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RestorePropertiestoDefaultDialog"/> class.
        /// </summary>
        public RestorePropertiestoDefaultDialog()
        {

            #region TickerChart_Auto_Obfuscation

            TickerChart_Auto_Obfuscation_Code.Black_TickerChart_Auto_Obfuscation();

            #endregion
            // Runs first because InitDesign reads ClientRectangle, whose size is set there.
            InitializeComponent();
            InitDesign();
            SetControlsText();
            UpdateLayout();

          // Set after mirroring, and explicitly to No otherwise, so text direction always follows
          // GlobalFlags.IsArabic.
          RightToLeft = (GlobalFlags.IsArabic)? RightToLeft.Yes : RightToLeft.No;

        }

        #endregion

        #region Methods

        #region Initializations
        void InitDesign()
        {
            lblMessage_Label = new CustomLabel();
            //lblMessageLabel

            //LblChoose a way
            lblChooseAWay_Label = new CustomLabel();
            //LblChoose a way


            // rdbApplyToAllscreens
            rdbApplyToAllscreens = new CustomRadioButton();
            // rdbApplyToAllscreens


            // rdbApplyToCurrentScreen
            rdbApplyToCurrentScreen = new CustomRadioButton();
            // rdbApplyToCurrentScreen


            //ok
            btnOk = new CustomFlatButton();
            // Handlers are attached as each button is created, before any layout, so both buttons
            // respond as soon as the form is shown.
            btnOk.Click += (BtnOK_Click);
            //ok


            //cancel
            btnCancel = new CustomFlatButton();
            btnCancel.Click += (BtnCancel_Click);
            //cancel

            SuspendLayout();

            // The same 20-pixel value serves as the left margin and as the gap below the title
            // bar.
            int BtnListLeftMargin = 20;
            // Buttons sit 40 pixels above the client bottom; with the 550x270 client size this is
            // y = 230, and btnOk's x is 550 − 180 = 370.
            int TopOfButtonPanel = ClientRectangle.Height - 40;

            //lblMessageLabel
            lblMessage_Label.AutoSize = true;
            lblMessage_Label.Location = new Point(BtnListLeftMargin, TitleHeight + BtnListLeftMargin);
            //lblMessageLabel


            //LblChoose a way
            lblChooseAWay_Label.AutoSize = true;
            // Each label and radio button is stacked from the Bottom of the previous one as
            // measured at this point, before SetControlsText assigns any text.
            lblChooseAWay_Label.Location = new Point(BtnListLeftMargin, lblMessage_Label.Bottom + 10);
            //LblChoose a way


            // rdbApplyToAllscreens
            rdbApplyToAllscreens.Location = new Point(BtnListLeftMargin + 10, lblChooseAWay_Label.Bottom + 7);
            rdbApplyToAllscreens.Width = 300;
            // All screens is the preselected option, so pressing Apply without changing anything
            // yields _AllOpenedScreens.
            rdbApplyToAllscreens.Checked = true;
            // rdbApplyToAllscreens


            // rdbApplyToCurrentScreen
            rdbApplyToCurrentScreen.Location = new Point(BtnListLeftMargin + 10, rdbApplyToAllscreens.Bottom + 7);
            rdbApplyToCurrentScreen.Width = 300;
            // rdbApplyToCurrentScreen


            //ok
            btnOk.Location = new Point(ClientRectangle.Width - 180, TopOfButtonPanel);
            // Theme colors are read from ObtaRia.Main.CurrentTheme once, at construction; btnOk
            // and btnCancel get the same set.
            btnOk.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.CustomDialogBox_BodyBackColor;
            btnOk.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;
            btnOk.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.Chart_ObjectTree_ControlHoverBackColor;
            btnOk.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.Button_BorderColor_MouseHover;
            btnOk.Button_BorderColor_Disable = ObtaRia.Main.CurrentTheme.DisabledBorderColor;
            //ok


            //cancel
            btnCancel.Location = new Point(btnOk.Right + 10, TopOfButtonPanel);
            btnCancel.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.CustomDialogBox_BodyBackColor;
            btnCancel.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;
            btnCancel.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.Chart_ObjectTree_ControlHoverBackColor;
            btnCancel.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.Button_BorderColor_MouseHover;
            btnCancel.Button_BorderColor_Disable = ObtaRia.Main.CurrentTheme.DisabledBorderColor;
            //cancel

            Controls.Add(lblMessage_Label);
            Controls.Add(lblChooseAWay_Label);
            Controls.Add(rdbApplyToAllscreens);
            Controls.Add(rdbApplyToCurrentScreen);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);

            ResumeLayout();


        }


        #endregion

        #region Set Controls Texts

        /// <summary>
        /// Sets the controls text.
        /// </summary>
        void SetControlsText()
        {
            // Overwrites the placeholder title set in InitializeComponent; every text goes through
            // TcTextTranslation.ArabizingFormText with its own index.
            Text = TcTextTranslation.ArabizingFormText(TickerChartLive.enTxt_RestorePropertiestoDefaultDialog._restore_Properties__to_Default_.GetDescription(), 6);
            lblMessage_Label.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.enTxt_RestorePropertiestoDefaultDialog._Could_be_a_number_of_windows_of_this_type_opened.GetDescription(), 0);
            lblChooseAWay_Label.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.enTxt_RestorePropertiestoDefaultDialog._Apply_to_.GetDescription(), 1);
            rdbApplyToAllscreens.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.enTxt_RestorePropertiestoDefaultDialog._All_screens_of_this_type_opened.GetDescription(), 2);
            rdbApplyToCurrentScreen.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.enTxt_RestorePropertiestoDefaultDialog._Apply_to_the_current_screen_only.GetDescription(), 3);
            btnOk.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.enTxt_RestorePropertiestoDefaultDialog._Apply.GetDescription(), 4);
            btnCancel.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.enTxt_RestorePropertiestoDefaultDialog._Cancel.GetDescription(), 5);
        }
        #endregion

        #region Update Layout

        /// <summary>
        /// Update the layout for all components by calling the method updating Controls Location
        /// </summary>
        private void UpdateLayout()
        {
          if (!GlobalFlags.IsArabic) return;

          // Only these six controls are mirrored, through ControlMirroringUtils.MirrorControls,
          // and only when GlobalFlags.IsArabic is set.
          ControlMirroringUtils.MirrorControls(new Control[] { lblMessage_Label, lblChooseAWay_Label, rdbApplyToAllscreens, rdbApplyToCurrentScreen, btnOk, btnCancel }, false, false);
        }

        #endregion

        #region User Actions
        /// <summary>
        /// Applies the selected way and closes the dialog with OK
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Only the all-screens radio button is checked; when it is unchecked the result is
            // _CurrentScreenOnly.
            ApplyProperties = (rdbApplyToAllscreens.Checked) ? ApplyPropertiesTo._AllOpenedScreens : ApplyPropertiesTo._CurrentScreenOnly;
            DialogResult = DialogResult.OK;
            // Close is called explicitly after the result is set, and the same pattern is used for
            // Cancel.
            Close();
        }

        /// <summary>
        ///  Cancel button show dialog with cancel
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        #endregion


        #region "CodeSpit DesignerHelper"


        /// <summary>
        /// Releases the component container from InitializeComponent on explicit disposal, then the
        /// base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the 550x270 client size that InitDesign reads through ClientRectangle, so it must
        /// run before InitDesign.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 270);
            this.Text = "RestorePropertiestoDefaultDialog";
        }
        #endregion
    }
}
