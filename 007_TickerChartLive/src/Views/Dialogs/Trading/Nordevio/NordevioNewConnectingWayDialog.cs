/*
 * Offers a choice of connection method in a themed form and reports it through DialogResult.
 * Clicking the link returns OK and clicking the cancel button returns Cancel, and both close the
 * form. The constructor reads two theme colors and then fixes the size at 800x240 before
 * InitDesigner runs, because the button's position is computed from Width and Height. It then sets
 * the text and, for Arabic, mirrors every control horizontally. Painting goes through
 * DrawingUtils.paintMe, and DoPaintMe fills the client area with a top-to-bottom gradient of the
 * two stored colors.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.Trading.Nordevio
{
    public class NordevioNewConnectingWayDialog : CustomForm
    {
        /// <summary>
        /// The gradient's top color. It is read once from the theme in the constructor, so later
        /// theme changes do not affect an open form.
        /// </summary>
        private readonly Color bodyBackColor1;
        /// <summary>
        /// The gradient's bottom color.
        /// </summary>
        private readonly Color bodyBackColor2;
        internal LabelWithLineHeightControl lblDescription;
        internal CustomLinkLabel lnkConnectWithNordevio;
        private PictureBox picNordevioLogo;
        private CustomButton btnCancel;
        private System.ComponentModel.IContainer components;

        public NordevioNewConnectingWayDialog()
        {
            bodyBackColor1 = Main.CurrentTheme.MessageBox_BodyBackColor1;
            bodyBackColor2 = Main.CurrentTheme.MessageBox_BodyBackColor2;

            InitializeComponent();
            // Must precede InitDesigner. The cancel button's position and the mirroring in
            // UpdateLayout both depend on this width and height.
            Size = new Size(800, 240);

            InitDesigner();
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();
        }

        private void InitDesigner()
        {
            lblDescription = new LabelWithLineHeightControl();
            lnkConnectWithNordevio = new CustomLinkLabel();
            picNordevioLogo = new PictureBox();
            btnCancel = new CustomButton();

            lblDescription.TextColor = Main.CurrentTheme.LabelForeColor;
            lblDescription.TextFont = Main.CurrentTheme.NormalFont.NonResizableFont;
            lblDescription.LineHeight = 30;
            lblDescription.BackColor = Color.Transparent;
            lblDescription.Location = new Point(30, 50);
            lblDescription.Size = new Size(500, 90);

            lnkConnectWithNordevio.Size = new Size(550, 23);
            // Placed 25 pixels below the description: 50 + 90 + 25 gives a top of 165.
            lnkConnectWithNordevio.Location = new Point(30, lblDescription.Bottom + 25);
            lnkConnectWithNordevio.ForeColor = ForeColor;
            lnkConnectWithNordevio.BackColor = Color.Transparent;
            lnkConnectWithNordevio.NonResizableFont = true;
            lnkConnectWithNordevio.LinkClicked += LnkConnectWithNordevioOnLinkClicked;

            picNordevioLogo.BackColor = Color.Transparent;
            picNordevioLogo.CausesValidation = false;
            picNordevioLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            picNordevioLogo.ForeColor = SystemColors.ActiveCaptionText;
            picNordevioLogo.Location = new Point(630, 60);
            picNordevioLogo.Name = DictionaryManager.GetString(r.im());
            // AutoSize lets the image set the box's width, and UpdateLayout uses that width when
            // it mirrors the logo.
            picNordevioLogo.AutoSize = true;
            picNordevioLogo.TabIndex = 0;
            picNordevioLogo.Image = Main.CurrentTheme.NordevioImage;

            btnCancel.Size = new Size(75, 22);
            // Centers the button and keeps it 15 pixels above the bottom. At 800x240 this gives x
            // 400 - 37 = 363 and y 240 - 22 - 15 = 203.
            btnCancel.Location = new Point(Width / 2 - btnCancel.Width / 2, Height - btnCancel.Height - 15);
            btnCancel.Name = DictionaryManager.GetString(r.@in());
            btnCancel.TabIndex = 3;
            btnCancel.NonResizableFont = true;
            btnCancel.Click += btnCancel_Click;

            Controls.Add(lblDescription);
            Controls.Add(lnkConnectWithNordevio);
            Controls.Add(picNordevioLogo);
            Controls.Add(btnCancel);
        }

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic) return;

            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            TitleText = DictionaryManager.GetString(r.kj()).ArabizingFormText(0);
            lblDescription.LabelText = DictionaryManager.GetString(r.ik()).ArabizingFormText(1);
            lnkConnectWithNordevio.Text = DictionaryManager.GetString(r.jk()).ArabizingFormText(2);
            btnCancel.Text = DictionaryManager.GetString(r.hk()).ArabizingFormText(3);
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;

            // Reflects each control across the form's width as Width - width - x. The 500-wide
            // description at x 30 moves to 270. The cancel button at 363 moves to 362, so integer
            // division keeps it centered to within a pixel.
            lblDescription.Location = new Point(Width - lblDescription.Width - lblDescription.Location.X, lblDescription.Location.Y);
            lnkConnectWithNordevio.Location = new Point(Width - lnkConnectWithNordevio.Width - lnkConnectWithNordevio.Location.X, lnkConnectWithNordevio.Location.Y);
            picNordevioLogo.Location = new Point(Width - picNordevioLogo.Width - picNordevioLogo.Location.X, picNordevioLogo.Location.Y);
            btnCancel.Location = new Point(Width - btnCancel.Width - btnCancel.Location.X, btnCancel.Location.Y);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Hands all painting to DrawingUtils.paintMe instead of the base OnPaint.
            DrawingUtils.paintMe(this, e);
        }

        /// <inheritdoc />
        public override void DoPaintMe(PaintEventArgs e)
        {
            base.DoPaintMe(e);

            // Runs after the base painting, so the gradient covers whatever the base drew inside
            // ClientRect.
            DrawBody(e.Graphics);
        }

        private void LnkConnectWithNordevioOnLinkClicked(object sender, LinkLabelLinkClickedEventArgs linkLabelLinkClickedEventArgs)
        {
            // A caller that opened the form as a modal dialog can read OK as the choice to connect
            // by the linked method.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Reports Cancel explicitly, so the caller can tell this apart from the link's OK.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void DrawBody(Graphics g)
        {
            Rectangle clientRect = ClientRect;
            Point point1 = new Point(clientRect.X, clientRect.Top);
            // Both points share the same X, so the gradient runs vertically from the top color to
            // the bottom color.
            Point point2 = new Point(clientRect.X, clientRect.Bottom);
            Color color1 = bodyBackColor1;
            Color color2 = bodyBackColor2;
            // The brush is disposed at the end of the block, so no GDI brush survives a paint.
            using (LinearGradientBrush linearGradientBrush = new LinearGradientBrush(point1, point2, color1, color2))
            {
                g.FillRectangle(linearGradientBrush, clientRect);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

            AutoScaleMode = AutoScaleMode.Font;
            Text = DictionaryManager.GetString(t.iw());
        }
    }
}
