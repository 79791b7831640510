/*
 * Shows a fixed-width modal message box for a server error. It has a translated header strip, an
 * error image, the message text to the right of the image, and an OK button. The image is not a
 * control: it is drawn in DoPaintMe inside the rectangle m_headerArea, which is laid out with the
 * labels. The message label sizes itself to its text, and the form's height and the button's
 * position are recomputed on Load from the label's bottom edge. In Arabic mode, UpdateLayout
 * mirrors the horizontal positions after the text is set, so the sizes it uses are final.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Properties;
using TickerChartLive.Services.Trading.SeldaBex;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.TradeStation
{
    public class MessageFromTradeStationServerDialog : CustomDialogBox
    {
        #region Fields

        private Image m_errorImage;
        private string m_errorMessage;

        private CustomLabel lblHeaderText;
        /// <summary>
        /// Painted area of the error image, in client coordinates. Its size is the image's own
        /// size, so the image is drawn unscaled.
        /// </summary>
        private Rectangle m_headerArea;
        private CustomLabel lblErrorMessage;
        private CustomButton btnOK;

        //Required designer variable.
        private IContainer components;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// The image is fetched before InitDesign because m_headerArea takes its width and height
        /// from it. The text is set before UpdateLayout because mirroring uses the message label's
        /// auto-sized width.
        /// </summary>
        public MessageFromTradeStationServerDialog(string errorMessage)
        {
            Properties.Settings.Default.CheckLicense();

            m_errorMessage   = errorMessage;
            m_errorImage     = Main.CurrentTheme.MessageBox_ErrorImage;

            InitializeComponent();
            InitDesign();

            base.TitleText            = TcTextTranslation.ArabizingFormText("رسالة الخادم", 0);
            this.BackColor            = Color.Transparent;
            base.ShowMaxButton        = false;
            base.ShowMinButton        = false;
            base.IsResizable          = false;
            base.ShowIcon             = false;
            
            SetControlsDirection();
            SetControlsText();
            this.UpdateLayout();

            this.Load += OnLoad;
        }

        private void InitDesign()
        {
            this.lblHeaderText = new CustomLabel();
            this.lblErrorMessage = new CustomLabel();
            this.btnOK             = new CustomButton();
            
            //lblHeaderText
            this.lblHeaderText.Location          = new Point(base.Left + 15, 45);
            this.lblHeaderText.BackColor         = System.Drawing.Color.Transparent;
            this.lblHeaderText.Name              = "m_lblHeaderText";
            this.lblHeaderText.NonResizableFont  = true;
            this.lblHeaderText.Size              = new Size(base.ClientSize.Width - 30, 60);
            this.lblHeaderText.Padding           = new Padding(7);
            // This theme color replaces the transparent back color set three lines above, because
            // the later assignment wins.
            this.lblHeaderText.BackColor         = Main.CurrentTheme.Applicatio_Properties_InternetSettings_BackColor;
            this.lblHeaderText.TextAlign         = ContentAlignment.MiddleLeft;
            
            //m_headerArea
            this.m_headerArea                    = new Rectangle(30, this.lblHeaderText.Bottom + 20, m_errorImage.Width, m_errorImage.Height);
            
            //lblErrorMessage
            this.lblErrorMessage.AutoSize        = true;
            // A maximum width of 476 with a height of 0 makes the auto-sized label wrap at 476 px
            // and grow downward as much as it needs.
            this.lblErrorMessage.MaximumSize     = new Size(476, 0);
            this.lblErrorMessage.MinimumSize     = new Size(100, 0);
            // Places the message 5 px right of the image and 7 px below the image's top edge.
            this.lblErrorMessage.Location        = new Point(this.m_headerArea.Right + 5, this.m_headerArea.Top + 7);
            this.lblErrorMessage.BackColor       = System.Drawing.Color.Transparent;
            this.lblErrorMessage.Name            = "m_lblErrorMessage";
            this.lblErrorMessage.NonResizableFont= true;

            //btnOK
            this.btnOK.Size                      = new Size(90, 25);
            // Provisional position. OnLoad moves the button again once the form's final height is
            // known.
            this.btnOK.Location                  = new Point((base.Width / 2) - (this.btnOK.Width / 2), base.Bottom - this.btnOK.Height - 12);
            
            //MessageFromTradeStationServerDialog
            this.CancelButton                    = this.btnOK;

            this.Controls.Add(this.lblErrorMessage);
            this.Controls.Add(this.lblHeaderText);
            this.Controls.Add(this.btnOK);
        }
        #endregion Constructors

        #region Controls Logic

        /// <summary>
        /// Only Arabic mode switches the form to right-to-left.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;
            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            this.lblErrorMessage.Text      = m_errorMessage;
            this.lblHeaderText.Text        = TcTextTranslation.ArabizingFormText("يوجد خطأ", 17);
            this.btnOK.Text                = TcTextTranslation.ArabizingFormText("موافق", 18);
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;
            // Reflects each x across the form width with x' = Width - w - x. For example, with a
            // form 620 wide, a 32-px image at x 30 moves to 620 - 32 - 30 = 558.
            this.m_headerArea.Location = new Point((this.Width - m_headerArea.Size.Width) - m_headerArea.Location.X, m_headerArea.Location.Y);
            this.lblErrorMessage.Location = new Point((this.Width - this.lblErrorMessage.Size.Width) - this.lblErrorMessage.Location.X, this.lblErrorMessage.Location.Y);
            this.lblHeaderText.Location = new Point((this.Width - this.lblHeaderText.Size.Width) - this.lblHeaderText.Location.X, this.lblHeaderText.Location.Y);
        }

        /// <summary>
        /// Fits the form to the message. The height is the label's bottom plus 80, and the button
        /// sits 12 px above the bottom. For example, a label bottom of 160 gives a height of 240
        /// and a button top of 240 - 25 - 12 = 203.
        /// </summary>
        private void OnLoad(object sender , EventArgs eventArgs)
        {
            //Set initial size
            this.Size = new Size(base.Width, this.lblErrorMessage.Bottom + 80);
            //Set button location
            this.btnOK.Top = this.Height - this.btnOK.Height - 12;
        }
        #endregion Controls Logic

        #region MessageFromTradeStationServerDialog Paint

        /// <summary>
        /// Draws the image after the base painting so it appears on top. Any exception is logged
        /// rather than thrown, so painting never brings down the form.
        /// </summary>
        public override void DoPaintMe(PaintEventArgs e)
        {
            try
            {
                base.DoPaintMe(e);

                e.Graphics.DrawImage(m_errorImage, m_headerArea);
                
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion MessageFromTradeStationServerDialog Paint

        #region disposing

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion disposing

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "";
            this.ClientSize = new System.Drawing.Size(606, 246);
        }
        #endregion Windows Form Designer generated code

    }
}
