/*
 * Shows a borderless, fixed-size warning dialog telling a trial user that the backtesting strategy
 * limit is reached, and offers either to edit strategies or to quit the process. The constructor
 * builds the form in a fixed order: designer sizing first, then theme colors and the warning
 * image, then controls placed from the form's Width and Height, then translated texts, and last
 * the mirroring for Arabic. OnPaint hands painting to DrawingUtils.paintMe, and the DoPaintMe
 * override adds a vertical gradient body and the warning image. A caller reads
 * NeedToShowAddEditStrategiesForm after the dialog closes; the exit button never returns control
 * to the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.TextTranslation;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    public class TrialUserExceedStrategiesLimitDialog : CustomForm
    {
        #region Variables

        /// <summary>
        /// Backing field that stays false unless the edit button is clicked.
        /// </summary>
        private bool _needToShowAddEditStrategiesForm;
        /// <summary>
        /// Top and bottom colors of the body gradient, read from the current theme in the
        /// constructor.
        /// </summary>
        private Color _gradientColor1, _gradientColor2;
        internal CustomLabel lbl_Message;
        internal CustomButton btnEditStrategies;
        internal CustomButton btnExitApplication;

        private System.ComponentModel.IContainer components;
        private Image _imageToDraw;
        #endregion

        #region Properties

        /// <summary>
        /// True once the user chose Edit Strategies; the private setter limits changes to this
        /// class.
        /// </summary>
        public bool NeedToShowAddEditStrategiesForm
        {
            get => _needToShowAddEditStrategiesForm;
            private set => _needToShowAddEditStrategiesForm = value;
        }

        #endregion

        #region Constructor

        public TrialUserExceedStrategiesLimitDialog()
        {
            // Any exception during construction is logged and swallowed, leaving a partly built
            // form that can still be shown.
            try
            {
                // Must run first: it sets ClientSize to 550x200, which InitDesigner uses through
                // Width and Height to place controls.
                InitializeComponent();

                ShowInTaskbar = true;
                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.CenterScreen;
                WindowState = FormWindowState.Normal;
                ShowMinButton = false;
                ShowMaxButton = false;
                ShowCloseButton = false;
                IsResizable = false;

                _gradientColor1 = CurrentTheme.MessageBox_BodyBackColor1;
                _gradientColor2 = CurrentTheme.MessageBox_BodyBackColor2;
                _imageToDraw = CurrentTheme.MessageBox_WarningImage;

                // Order matters: controls must exist before their texts are set and before
                // UpdateLayout mirrors their positions.
                InitDesigner();
                SetControlsText();
                UpdateLayout();
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        #endregion

        #region Library Methods

        private void InitDesigner()
        {
            lbl_Message = new CustomLabel();
            btnEditStrategies = new CustomButton();
            btnEditStrategies.Click += BtnEditStrategiesOnClick;

            btnExitApplication = new CustomButton();
            btnExitApplication.Click += BtnExitApplicationOnClick;

            SuspendLayout();

            lbl_Message.BackColor = Color.Transparent;
            lbl_Message.Location = new Point(46, 50);
            // Label width is the form width minus the left offset and a 20-pixel right margin;
            // with a width of 550 that gives 550 - 20 - 46 = 484.
            lbl_Message.Size = new Size(Width - 20 - lbl_Message.Location.X, 80);
            lbl_Message.NonResizableFont = true;
            lbl_Message.AutoSize = false;

            btnEditStrategies.Size = new Size(140, 25);
            // Buttons sit 22 pixels above the bottom edge; with a height of 200 that gives y = 200
            // - 25 - 22 = 153.
            btnEditStrategies.Location = new Point(120, Height - btnEditStrategies.Height - 22);
            btnEditStrategies.TabIndex = 1;
            btnEditStrategies.NonResizableFont = true;

            btnExitApplication.Size = new Size(140, 25);
            // Placed 20 pixels to the right of the edit button: x = 120 + 140 + 20 = 280.
            btnExitApplication.Location = new Point(btnEditStrategies.Right + 20, Height - btnExitApplication.Height - 22); ;
            btnExitApplication.TabIndex = 2;
            btnExitApplication.NonResizableFont = true;

            Controls.Add(lbl_Message);
            Controls.Add(btnEditStrategies);
            Controls.Add(btnExitApplication);

            ResumeLayout(false);
            PerformLayout();
        }

        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;
                    // Mirrors each control as x' = Width - width - x; with a width of 550 the edit
                    // button moves from 120 to 290 and the exit button from 280 to 130, so the two
                    // buttons swap sides.
                    foreach (Control control in Controls)
                        control.Location = new Point(Width - control.Width - control.Location.X, control.Location.Y);
                }
                else
                {
                    RightToLeft = RightToLeft.No;
                }
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        private void SetControlsText()
        {
            try
            {
                TitleText = TcTextTranslation.ArabizingFormText("Trial User", 0);
                // The English template is translated first and formatted afterwards, so any
                // translation must keep the {0} placeholder that receives the strategy count
                // limit.
                lbl_Message.Text = string.Format(TcTextTranslation.ArabizingFormText("Trial User cannot backtest more than {0} strategies." + " " +
                                                          "You can choose to delete any of your created strategies to be able to create new strategies or exit the application.", 1),
                    Services.BackTesting.cls_StrategyBackTesting_Operation.USER_STRATEGIES_COUNT_LIMIT);
                btnEditStrategies.Text = TcTextTranslation.ArabizingFormText("Edit Strategies", 3);
                btnExitApplication.Text = TcTextTranslation.ArabizingFormText("Exit", 4);
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        #endregion

        #region Events

        private void BtnEditStrategiesOnClick(object sender, EventArgs eventArgs)
        {

            NeedToShowAddEditStrategiesForm = true;
            // Setting OK before closing lets a modal caller check the result and then read
            // NeedToShowAddEditStrategiesForm.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnExitApplicationOnClick(object sender, EventArgs eventArgs)
        {
            // Ends the whole process at once with exit code 0, so the dialog never returns a
            // result.
            Environment.Exit(0);
        }

        #endregion
        
        #region Drawing

        protected override void OnPaint(PaintEventArgs e) => DrawingUtils.paintMe(
            this, e);

        public override void DoPaintMe(PaintEventArgs e)
        {
            // Base painting runs first; the gradient then fills ClientRect, and the image is drawn
            // last so it stays on top.
            base.DoPaintMe(e);
            DrawBody(e.Graphics);
        }

        private void DrawBody(Graphics g)
        {
            var bodyRectangle = ClientRect;
            // Both points share one X and span Top to Bottom, so the gradient runs vertically from
            // _gradientColor1 to _gradientColor2.
            var bodyGradientBrush = new LinearGradientBrush(
                new Point(bodyRectangle.X, bodyRectangle.Top),
                new Point(bodyRectangle.X, bodyRectangle.Bottom), _gradientColor1, _gradientColor2);

            using (bodyGradientBrush)
                g.FillRectangle(bodyGradientBrush, bodyRectangle);

            DrawImage(g);
        }

        private void DrawImage(Graphics g)
        {
            // An exception here, such as one caused by a missing image, is only logged, so the
            // body still paints without the image.
            try
            {
                int x = 15;
                int y = 55;
                if (GlobalFlags.IsArabic)
                {
                    // Mirrors the 15-pixel left inset to the right side for Arabic, matching the
                    // mirrored controls.
                    x = Width - _imageToDraw.Width - x;
                    // Draws at the image's own size; anything outside the rectangle is clipped
                    // rather than scaled.
                    g.DrawImageUnscaledAndClipped(_imageToDraw, new Rectangle(x, y, _imageToDraw.Width, _imageToDraw.Height));
                }
                else
                    g.DrawImageUnscaledAndClipped(_imageToDraw, new Rectangle(x, y, _imageToDraw.Width, _imageToDraw.Height));
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        #endregion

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
            this.SuspendLayout();
            //
            // TrialUserExceedStrategiesLimitDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FollowTradingStrategy";
            this.ClientSize = new System.Drawing.Size(550, 200);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
