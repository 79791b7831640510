/*
 * Verification-code step of the password reset: it shows a heading for the user id, a disabled
 * user id box, a box for the code and a link for asking for a new code. The constructor fixes the
 * 558 by 156 size and creates and positions the six children from it. It then applies
 * right-to-left direction and texts, and finally mirrors positions in Arabic mode. The children
 * are internal, and this class attaches no handlers and sets no box text, so reading the code,
 * filling the user id and reacting to the link happen outside this class.
 */
using System.Windows.Forms;
using System.Drawing;
using Common;
using TickerChartLive.Properties;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TickerChartAccount;
using TickerChartLive.Loaders.TickerChartAccount.Response;
using static ObtaRia.Main;
using TickerChartLive.Services.TextTranslation;
using FenvoVo.CustomControls;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TcTheme = ObtaRia;

namespace TickerChartLive.Views.Controls.Login
{
    using Resources = TickerChartLive.Properties.Resources;

    public class ForgetPasswordEnterVerificationCodeControl : System.Windows.Forms.UserControl
    {
        internal CustomLabel lbl_USerID_UcLogin;
        internal CustomLabel lbl_InputTitle_UcLogin;
        internal CustomTextBox Txt_UserName_UcLogin;
        internal CustomLabel lbl_Input_UcLogin;
        internal CustomTextBox Txt_Input_UcLogin;
        internal CustomLinkLabel lblldlst_ReRequestChangePassCode_UcLogin;
        
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Direction is set before the texts, and UpdateLayout runs last so it mirrors the final
        /// design positions. The transparent back color is applied after the children exist.
        /// </summary>
        public ForgetPasswordEnterVerificationCodeControl()
        {
            InitializeComponent();
            InitDesign();
            this.BackColor = Color.Transparent;
            this.SetControlsDirection();
            this.SetControlsText();
            this.UpdateLayout();
        }
        
        private void InitDesign()
        {
            // init controls
            lbl_USerID_UcLogin = new CustomLabel();
            lbl_InputTitle_UcLogin = new CustomLabel();
            Txt_UserName_UcLogin = new CustomTextBox();
            lbl_Input_UcLogin = new CustomLabel();
            Txt_Input_UcLogin = new CustomTextBox();
            lblldlst_ReRequestChangePassCode_UcLogin = new CustomLinkLabel();
#region
            this.lbl_USerID_UcLogin.BackColor = System.Drawing.Color.Transparent;
            this.lbl_USerID_UcLogin.Name = "lbl_USerID_UcLogin";
            this.lbl_USerID_UcLogin.Size = new System.Drawing.Size(540, 40);
            // Centres the 540-wide label: with a width of 558 it starts at x 558 / 2 - 270 = 9,
            // and y is 0 + 10 = 10 because Location is still 0,0 during construction.
            this.lbl_USerID_UcLogin.Location = new System.Drawing.Point(this.Width / 2 - lbl_USerID_UcLogin.Width / 2 , this.Location.Y + 10);
            this.lbl_USerID_UcLogin.Padding = new System.Windows.Forms.Padding(2);
            this.lbl_USerID_UcLogin.NonResizableFont = true;
            this.lbl_USerID_UcLogin.BackColor = TcTheme.Main.CurrentTheme.Applicatio_Properties_InternetSettings_BackColor;
            this.lbl_USerID_UcLogin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_InputTitle_UcLogin
            //
            this.lbl_InputTitle_UcLogin.BackColor = System.Drawing.Color.Transparent;
            this.lbl_InputTitle_UcLogin.Name = "lbl_InputTitle_UcLogin";
            this.lbl_InputTitle_UcLogin.Size = new System.Drawing.Size(125, 18);
            // Rows are indented 30 from the left: the title sits at (30, 70), and the code label
            // sits 20 pixels below its bottom at (30, 108).
            this.lbl_InputTitle_UcLogin.Location = new System.Drawing.Point(this.Location.X + 30 , this.lbl_USerID_UcLogin.Bottom + 20);
            this.lbl_InputTitle_UcLogin.NonResizableFont = true;
            // 
            // lbl_Input_UcLogin
            //
            this.lbl_Input_UcLogin.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Input_UcLogin.Name = "lbl_Input_UcLogin";
            this.lbl_Input_UcLogin.Size = new System.Drawing.Size(125, 18);
            this.lbl_Input_UcLogin.Location = new System.Drawing.Point(this.lbl_InputTitle_UcLogin.Left,this.lbl_InputTitle_UcLogin.Bottom + 20);
            this.lbl_Input_UcLogin.NonResizableFont = true;
            // 
            // Txt_UserName_UcLogin
            //
            this.Txt_UserName_UcLogin.BackColor = System.Drawing.Color.Transparent;
            this.Txt_UserName_UcLogin.Name = "Txt_UserName_UcLogin";
            this.Txt_UserName_UcLogin.Size = new System.Drawing.Size(208, 24);
            // Sits 3 pixels right of the title label and is centred on it vertically: x 155 + 3 =
            // 158, y 70 + 9 - 12 = 67.
            this.Txt_UserName_UcLogin.Location = new System.Drawing.Point(lbl_InputTitle_UcLogin.Right + 3, lbl_InputTitle_UcLogin.Top + lbl_InputTitle_UcLogin.Height / 2 - Txt_UserName_UcLogin.Height / 2);
            this.Txt_UserName_UcLogin.NonResizableFont = true;
            // Disabled so the user id is display-only and cannot be edited or focused.
            this.Txt_UserName_UcLogin.Enabled = false;
            // 
            // Txt_Input_UcLogin
            //
            this.Txt_Input_UcLogin.Name = "Txt_Input_UcLogin";
            this.Txt_Input_UcLogin.Size = new System.Drawing.Size(208, 24);
            // Lined up with the code label the same way, landing at x 158 and y 108 + 9 - 12 =
            // 105.
            this.Txt_Input_UcLogin.Location = new System.Drawing.Point(this.lbl_Input_UcLogin.Right + 3, this.lbl_Input_UcLogin.Top + lbl_Input_UcLogin.Height / 2 - Txt_Input_UcLogin.Height / 2);
            // Tab order runs from the code box (0) to the resend link (1).
            this.Txt_Input_UcLogin.TabIndex = 0;
            this.Txt_Input_UcLogin.NonResizableFont = true;
            // 
            // lblldlst_ReRequestChangePassCode_UcLogin
            //
            this.lblldlst_ReRequestChangePassCode_UcLogin.BackColor = System.Drawing.Color.Transparent;
            this.lblldlst_ReRequestChangePassCode_UcLogin.Name = "lblldlst_ReRequestChangePassCode_UcLogin";
            this.lblldlst_ReRequestChangePassCode_UcLogin.Size = new System.Drawing.Size(250, 18);
            // Placed 5 pixels right of the code box and 5 pixels down: x 158 + 208 + 5 = 371, y
            // 105 + 5 = 110.
            this.lblldlst_ReRequestChangePassCode_UcLogin.Location = new System.Drawing.Point(this.Txt_Input_UcLogin.Right + 5,this.Txt_Input_UcLogin.Top + 5);
            this.lblldlst_ReRequestChangePassCode_UcLogin.TabIndex = 1;
            this.lblldlst_ReRequestChangePassCode_UcLogin.NonResizableFont = true;
#endregion
            // add controls
            this.Controls.Add(lbl_USerID_UcLogin);
            this.Controls.Add(lbl_InputTitle_UcLogin);
            this.Controls.Add(Txt_UserName_UcLogin);
            this.Controls.Add(lbl_Input_UcLogin);
            this.Controls.Add(Txt_Input_UcLogin);
            this.Controls.Add(lblldlst_ReRequestChangePassCode_UcLogin);
        }
        
        private void SetControlsDirection()
        {
            // Left-to-right mode keeps the default direction for the control and all its children.
            if (!GlobalFlags.IsArabic)
                return;
            this.RightToLeft = RightToLeft.Yes;
            // Keeps the user id box left-to-right while right-aligning its text, so the id's
            // characters keep their order but still sit against the right edge like the labels
            // around it.
            Txt_UserName_UcLogin.RightToLeft = RightToLeft.No;
            Txt_UserName_UcLogin.InnerTextBox.TextAlign = HorizontalAlignment.Right;
        }

        private void SetControlsText()
        {
            lbl_USerID_UcLogin.Text = TcTextTranslation.ArabizingFormText(Resources.ft_Your_user_id_is_,
                                                                            23);
            lbl_InputTitle_UcLogin.Text = TcTextTranslation.ArabizingFormText(Resources.ft_USER_ID,
                                                                               18);
            lbl_Input_UcLogin.Text = TcTextTranslation.ArabizingFormText(Resources.ft_Verification_Code,
                                                                          24);
            lblldlst_ReRequestChangePassCode_UcLogin.Text = TcTextTranslation.ArabizingFormText(Resources.ft_Didnt_recieve_verification_code,
                                                                                                 25);

            // The heading and the two labels use the theme's normal font, and the link uses the
            // smaller one.
            lbl_USerID_UcLogin.FontMapper = TcTheme.Main.CurrentTheme.NormalFont;
            lbl_InputTitle_UcLogin.FontMapper = TcTheme.Main.CurrentTheme.NormalFont;
            lbl_Input_UcLogin.FontMapper = TcTheme.Main.CurrentTheme.NormalFont;
            lblldlst_ReRequestChangePassCode_UcLogin.FontMapper = TcTheme.Main.CurrentTheme.SmallFont;
        }

        /// <summary>
        /// Mirrors each of the six children one by one, with x becoming Width - width - x. The code
        /// box at 158 with width 208 moves to 558 - 208 - 158 = 192, and the centred user id label
        /// stays at 558 - 540 - 9 = 9.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            lbl_USerID_UcLogin.Location = new Point(this.Width - lbl_USerID_UcLogin.Size.Width - lbl_USerID_UcLogin.Location.X,
                                                    lbl_USerID_UcLogin.Location.Y);
            lbl_InputTitle_UcLogin.Location = new Point(this.Width - lbl_InputTitle_UcLogin.Size.Width - lbl_InputTitle_UcLogin.Location.X,
                                                        lbl_InputTitle_UcLogin.Location.Y);
            Txt_UserName_UcLogin.Location = new Point(this.Width - Txt_UserName_UcLogin.Size.Width - Txt_UserName_UcLogin.Location.X,
                                                       Txt_UserName_UcLogin.Location.Y);
            lbl_Input_UcLogin.Location = new Point(this.Width - lbl_Input_UcLogin.Size.Width - lbl_Input_UcLogin.Location.X,
                                                   lbl_Input_UcLogin.Location.Y);
            Txt_Input_UcLogin.Location = new Point(this.Width - Txt_Input_UcLogin.Size.Width - Txt_Input_UcLogin.Location.X,
                                                   Txt_Input_UcLogin.Location.Y);
            lblldlst_ReRequestChangePassCode_UcLogin.Location = new Point(this.Width - lblldlst_ReRequestChangePassCode_UcLogin.Size.Width - lblldlst_ReRequestChangePassCode_UcLogin.Location.X,
                                                                          lblldlst_ReRequestChangePassCode_UcLogin.Location.Y);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container created in InitializeComponent before the base control cleans
            // up.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Must run first: the 558 by 156 size set here is what InitDesign and UpdateLayout measure
        /// against, and the container it creates is the one Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(500 + 58, 26 * 6);
        }
    }
}
