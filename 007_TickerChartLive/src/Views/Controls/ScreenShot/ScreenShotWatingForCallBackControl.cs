/*
 * Shows a waiting state during the screenshot flow: a loading panel, a message and a centred
 * button. Construction follows the same order as the other screenshot controls: fixed size, build
 * children, translated texts, then Arabic mirroring. The owner starts and stops the loading
 * animation through the internal show and hide methods and receives the button click through the
 * public Close handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using ChartControl4;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.ScreenShot
{
    /// <summary>
    /// The owner toggles the spinner through ShowLoadingImage and HideLoadingImage and subscribes
    /// to Close to handle the button.
    /// </summary>
    public class ScreenShotWatingForCallBackControl : UserControl
    {
        #region Fields
        #region Private Fields
        private CustomLoadingPanel loadingPanel;
        private CustomButton btn_Close;
        private CustomLabel lbl_Waiting;
        private System.ComponentModel.IContainer components;
        #endregion
        #endregion

        #region Events
        #region Public Events
        /// <summary>
        /// Invoked by the button. The control does not hide or remove itself; the subscriber
        /// decides.
        /// </summary>
        public EventHandler Close;
        #endregion
        #endregion

        public ScreenShotWatingForCallBackControl()
        {
            InitializeComponent();
            // User painting, painting only in WM_PAINT and optimized double buffering together
            // reduce flicker while the loading panel animates over the transparent background.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            BackColor = Color.Transparent;
            // The size is fixed before InitDesigner and UpdateLayout, because the mirroring and
            // the button centring are based on Width.
            Size = new Size(600, 180);
            InitDesigner();
            SetControlsText();
            UpdateLayout();
        }

        #region DesignMethods
        private void InitDesigner()
        {
            try
            {
                btn_Close = new CustomButton();
                btn_Close.Click += CloseForm_OnClick;

                // The loading panel is created hidden of any animation state here; the owner
                // decides when it runs through the methods below.
                loadingPanel = new CustomLoadingPanel();
                lbl_Waiting = new CustomLabel();

                SuspendLayout();

                // Placeholder texts, replaced by SetControlsText right after InitDesigner.
                btn_Close.Text = "موافق";
                btn_Close.Location = new Point(20, 148);
                btn_Close.Name = "btn_Close";
                btn_Close.Size = new Size(85, 25);
                btn_Close.TabIndex = 6;
                btn_Close.NonResizableFont = true;

                loadingPanel.Location = new Point(35, 55);
                loadingPanel.Size = new Size(60, 60);

                lbl_Waiting.BackColor = Color.Transparent;
                lbl_Waiting.Location = new Point(120, 65);
                lbl_Waiting.Name = "lbl_Waiting";
                lbl_Waiting.Size = new Size(71, 18);
                lbl_Waiting.TabIndex = 2;
                lbl_Waiting.Text = "الرجاء الإنتظار...";
                lbl_Waiting.FontMapper = ObtaRia.Main.CurrentTheme.Header2Font;
                lbl_Waiting.NonResizableFont = true;
                lbl_Waiting.AutoSize = true;

                Controls.Add(lbl_Waiting);
                Controls.Add(btn_Close);
                Controls.Add(loadingPanel);
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception ex)
            {
                // Build errors are logged and swallowed so construction continues.
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsText()
        {
            try
            {
                btn_Close.Text = TcTextTranslation.ArabizingFormText("موافق", 1);
                lbl_Waiting.Text = TcTextTranslation.ArabizingFormText("الرجاء الإنتظار قليلا", 5);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void UpdateLayout()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;
                    foreach (Control c in Controls)
                    {
                        // For Arabic, each X is reflected. For example, the loading panel (X 35,
                        // width 60) moves to 600 - 60 - 35 = 505, ending up on the right side next
                        // to the message.
                        c.Location = new Point((Width - c.Width) - c.Location.X, c.Location.Y);
                    }
                }
                else
                {
                    RightToLeft = RightToLeft.No;
                }
                // Applied after the mirroring loop so the button ends up centred in both
                // directions. With Width 600 and width 85, this gives 300 - 42 = 258.
                btn_Close.Location = new Point((Width / 2) - (btn_Close.Width / 2), btn_Close.Location.Y);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region BusinuessMethods
        /// <summary>
        /// Thin pass-throughs that let the owning dialog start and stop the spinner without
        /// reaching into the child control.
        /// </summary>
        internal void ShowLoadingImage()
        {
            loadingPanel.ShowLoadingImage();
        }
        internal void HideLoadingImage()
        {
            loadingPanel.HideLoadingImage();
        }
        #endregion

        #region EventHandlers
        #region FromChildrens
        private void CloseForm_OnClick(object sender, EventArgs eventArgs)
        {
            if (Close != null) Close(sender, eventArgs);
        }
        #endregion
        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the loading panel and other children
            // are disposed with the base UserControl.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}
