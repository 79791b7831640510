/*
 * Shows six image buttons in two rows of three, so the user can pick where the strategy chart
 * goes, plus a button that restores the default choice. The constructor builds the child controls
 * with fixed coordinates and, for Arabic, flips their reading direction. It then translates the
 * texts, loads the theme images, hooks up the click handlers and, again only for Arabic, mirrors
 * the positions. The chosen layout lives in strategyChartLayout: SetProperties copies it into the
 * buttons' IsFocus flags, a click moves the focus, and GetProperties reads the focus back into the
 * field and returns it. Every method catches and logs its own exceptions instead of passing them
 * to the caller.
 */
#region ======================================= Using Directives ======================

using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;

#endregion

namespace TickerChartLive.Views.Controls.BackTesting
{
    public class StrategyBackTestingStrategyChartCustomLayoutControl : UserControl
    {
        #region ================================================ Class Members ======================

        /// <summary>
        /// The selected layout as last synced. Clicking a design button does not change it; only
        /// the constructor, GetProperties and the restore-default handler assign it.
        /// </summary>
        private TickerChartLive_Properties.StrategyChartLayoutType strategyChartLayout;
        /// <summary>
        /// Per SetProperties and GetProperties: btnDesign7 is TopLeft, btnDesign1 TopMiddle,
        /// btnDesign2 TopRight, btnDesign3 BottomLeft, btnDesign5 BottomMiddle and btnDesign6
        /// BottomRight. Their positions in InitDesigner match this grid.
        /// </summary>
        internal FenvoVo.CustomControls.InnerButton_HoverImage btnDesign7;
        internal FenvoVo.CustomControls.InnerButton_HoverImage btnDesign1;
        internal FenvoVo.CustomControls.InnerButton_HoverImage btnDesign2;
        internal FenvoVo.CustomControls.InnerButton_HoverImage btnDesign6;
        internal FenvoVo.CustomControls.InnerButton_HoverImage btnDesign5;
        internal FenvoVo.CustomControls.InnerButton_HoverImage btnDesign3;
        internal FenvoVo.CustomControls.CustomLabel lblLayout;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnRestoreDefault;
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion =============================== Class Members ======================

        #region ================================================ Constructor ==========

        /// <summary>
        /// The order of calls matters. InitializeComponent sets the 506-pixel width that
        /// UpdateLayout mirrors against, and InitDesigner must create the child controls before the
        /// later helpers touch them. SetProperties is not called here, so all buttons start with
        /// IsFocus false until the owner calls it.
        /// </summary>
        public StrategyBackTestingStrategyChartCustomLayoutControl(TickerChartLive_Properties.StrategyChartLayoutType layoutType)
        {
            // A failure is only logged, so the caller still gets an instance, possibly half
            // initialized, and no exception.
            try
            {
                InitializeComponent();
                this.InitDesigner();
                // Double buffering with all painting done in WM_PAINT cuts flicker when Invalidate
                // or Refresh repaints after the selection changes.
                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.SetStyle(ControlStyles.UserPaint, true);
                // Stored now; it is shown on the buttons only once SetProperties runs.
                strategyChartLayout = layoutType;
                SetControlsDirection();
                SetControlsText();
                setControlsProperties();
                UpdateLayout();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        #endregion =============================== Constructor ==========

        #region ================================================ Helper Functions ==========

        /// <summary>
        /// Creates the label, the restore button and the six design buttons with left-to-right
        /// coordinates. The buttons form a grid at x = 30, 195, 360 and y = 65, 205, each 83 by 84
        /// pixels. Images stay null here and setControlsProperties fills them from the theme.
        /// SuspendLayout and ResumeLayout group the property changes into one layout pass.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                this.btnDesign7 = new FenvoVo.CustomControls.InnerButton_HoverImage();
                this.btnDesign1 = new FenvoVo.CustomControls.InnerButton_HoverImage();
                this.btnDesign2 = new FenvoVo.CustomControls.InnerButton_HoverImage();
                this.btnDesign6 = new FenvoVo.CustomControls.InnerButton_HoverImage();
                this.btnDesign5 = new FenvoVo.CustomControls.InnerButton_HoverImage();
                this.btnDesign3 = new FenvoVo.CustomControls.InnerButton_HoverImage();
                this.lblLayout = new FenvoVo.CustomControls.CustomLabel();
                this.btnRestoreDefault = new FenvoVo.CustomControls.CustomButton.CustomButton();
                // The restore handler is attached here, while the design-button click handlers are
                // attached in setControlsProperties.
                this.btnRestoreDefault.Click += new System.EventHandler(this.btnRestoreToDefault_Click);
                this.SuspendLayout();

                this.btnDesign7.ActiveImage = null;
                this.btnDesign7.BackColor = System.Drawing.Color.White;
                this.btnDesign7.HighlightedImage = null;
                this.btnDesign7.InactiveImage = null;
                this.btnDesign7.IsFocus = false;
                this.btnDesign7.Location = new System.Drawing.Point(30, 65);
                this.btnDesign7.Name = "btnDesign7";
                this.btnDesign7.Size = new System.Drawing.Size(83, 84);
                // Tab order runs row by row: btnDesign7, 1 and 2 take indices 0 to 2, then
                // btnDesign3, 5 and 6 take 3 to 5.
                this.btnDesign7.TabIndex = 0;

                this.btnDesign1.ActiveImage = null;
                this.btnDesign1.BackColor = System.Drawing.Color.White;
                this.btnDesign1.HighlightedImage = null;
                this.btnDesign1.InactiveImage = null;
                this.btnDesign1.IsFocus = false;
                this.btnDesign1.Location = new System.Drawing.Point(195, 65);
                this.btnDesign1.Name = "btnDesign1";
                this.btnDesign1.Size = new System.Drawing.Size(83, 84);
                this.btnDesign1.TabIndex = 1;

                this.btnDesign2.ActiveImage = null;
                this.btnDesign2.BackColor = System.Drawing.Color.White;
                this.btnDesign2.HighlightedImage = null;
                this.btnDesign2.InactiveImage = null;
                this.btnDesign2.IsFocus = false;
                this.btnDesign2.Location = new System.Drawing.Point(360, 65);
                this.btnDesign2.Name = "btnDesign2";
                this.btnDesign2.Size = new System.Drawing.Size(83, 84);
                this.btnDesign2.TabIndex = 2;

                this.btnDesign6.ActiveImage = null;
                this.btnDesign6.BackColor = System.Drawing.Color.White;
                this.btnDesign6.HighlightedImage = null;
                this.btnDesign6.InactiveImage = null;
                this.btnDesign6.IsFocus = false;
                this.btnDesign6.Location = new System.Drawing.Point(360, 205);
                this.btnDesign6.Name = "btnDesign6";
                this.btnDesign6.Size = new System.Drawing.Size(83, 84);
                this.btnDesign6.TabIndex = 5;

                this.btnDesign5.ActiveImage = null;
                this.btnDesign5.BackColor = System.Drawing.Color.White;
                this.btnDesign5.HighlightedImage = null;
                this.btnDesign5.InactiveImage = null;
                this.btnDesign5.IsFocus = false;
                this.btnDesign5.Location = new System.Drawing.Point(195, 205);
                this.btnDesign5.Name = "btnDesign5";
                this.btnDesign5.Size = new System.Drawing.Size(83, 84);
                this.btnDesign5.TabIndex = 4;

                this.btnDesign3.ActiveImage = null;
                this.btnDesign3.BackColor = System.Drawing.Color.White;
                this.btnDesign3.HighlightedImage = null;
                this.btnDesign3.InactiveImage = null;
                this.btnDesign3.IsFocus = false;
                this.btnDesign3.Location = new System.Drawing.Point(30, 205);
                this.btnDesign3.Name = "btnDesign3";
                this.btnDesign3.Size = new System.Drawing.Size(83, 84);
                this.btnDesign3.TabIndex = 3;

                this.lblLayout.AutoSize = true;
                this.lblLayout.BackColor = System.Drawing.Color.Transparent;
                this.lblLayout.Location = new System.Drawing.Point(25, 20);
                this.lblLayout.Name = "lblLayout";
                this.lblLayout.Size = new System.Drawing.Size(94, 18);
                this.lblLayout.TabIndex = 6;
                // Placeholder English text; SetControlsText replaces it with the translated text.
                this.lblLayout.Text = "Strategy Layout";
                this.lblLayout.NonResizableFont = true;

                // With width 170 the right edge sits at x = 476, which is 30 pixels inside the
                // 506-pixel-wide control. UpdateLayout's mirroring relies on this offset.
                this.btnRestoreDefault.Location = new System.Drawing.Point(306, 485);
                this.btnRestoreDefault.Name = "btnRestoreDefault";
                this.btnRestoreDefault.Size = new System.Drawing.Size(170, 22);
                this.btnRestoreDefault.TabIndex = 47;
                this.btnRestoreDefault.NonResizableFont = true;

                this.Controls.Add(this.btnRestoreDefault);
                this.Controls.Add(this.lblLayout);
                this.Controls.Add(this.btnDesign6);
                this.Controls.Add(this.btnDesign5);
                this.Controls.Add(this.btnDesign3);
                this.Controls.Add(this.btnDesign2);
                this.Controls.Add(this.btnDesign1);
                this.Controls.Add(this.btnDesign7);

                this.ResumeLayout(false);
                this.PerformLayout();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Sets only the RightToLeft flag, which affects how each control draws its content. Screen
        /// positions are mirrored separately in UpdateLayout. When the language is not Arabic,
        /// nothing changes.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    lblLayout.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                    this.btnDesign7.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                    this.btnDesign1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                    this.btnDesign2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                    this.btnDesign3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                    this.btnDesign5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                    this.btnDesign6.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                    this.btnRestoreDefault.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Runs for every language; the translation service returns the text to show for the
        /// current one.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                lblLayout.Text = TcTextTranslation.ArabizingFormText("Strategy Layout", 3);
                btnRestoreDefault.Text = TcTextTranslation.ArabizingFormText("Restore to Default", 48);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Each button gets a theme-specific "_Selected" image as ActiveImage and the plain design
        /// image as both InactiveImage and HighlightedImage. All six share btnDesign_Click. Because
        /// handlers are added with +=, a second call to this method would make each click run the
        /// handler twice.
        /// </summary>
        private void setControlsProperties()
        {
            try
            {
                this.btnDesign7.BackColor = Color.Transparent;
                this.btnDesign7.ActiveImage = ObtaRia.Main.CurrentTheme.MyScreen_Design7_Selected;
                this.btnDesign7.InactiveImage = ObtaRia.Main.CurrentTheme.MyScreen_Design7;
                this.btnDesign7.HighlightedImage = ObtaRia.Main.CurrentTheme.MyScreen_Design7;
                this.btnDesign7.Click += new System.EventHandler(this.btnDesign_Click);

                this.btnDesign1.BackColor = Color.Transparent;
                this.btnDesign1.ActiveImage = ObtaRia.Main.CurrentTheme.MyScreen_Design1_Selected;
                this.btnDesign1.InactiveImage = ObtaRia.Main.CurrentTheme.MyScreen_Design1;
                this.btnDesign1.HighlightedImage = ObtaRia.Main.CurrentTheme.MyScreen_Design1;
                this.btnDesign1.Click += new System.EventHandler(this.btnDesign_Click);

                this.btnDesign2.BackColor = Color.Transparent;
                this.btnDesign2.ActiveImage = ObtaRia.Main.CurrentTheme.MyScreen_Design2_Selected;
                this.btnDesign2.InactiveImage = ObtaRia.Main.CurrentTheme.MyScreen_Design2;
                this.btnDesign2.HighlightedImage = ObtaRia.Main.CurrentTheme.MyScreen_Design2;
                this.btnDesign2.Click += new System.EventHandler(this.btnDesign_Click);

                this.btnDesign3.BackColor = Color.Transparent;
                this.btnDesign3.ActiveImage = ObtaRia.Main.CurrentTheme.MyScreen_Design3_Selected;
                this.btnDesign3.InactiveImage = ObtaRia.Main.CurrentTheme.MyScreen_Design3;
                this.btnDesign3.HighlightedImage = ObtaRia.Main.CurrentTheme.MyScreen_Design3;
                this.btnDesign3.Click += new System.EventHandler(this.btnDesign_Click);

                this.btnDesign5.BackColor = Color.Transparent;
                this.btnDesign5.ActiveImage = ObtaRia.Main.CurrentTheme.MyScreen_Design5_Selected;
                this.btnDesign5.InactiveImage = ObtaRia.Main.CurrentTheme.MyScreen_Design5;
                this.btnDesign5.HighlightedImage = ObtaRia.Main.CurrentTheme.MyScreen_Design5;
                this.btnDesign5.Click += new System.EventHandler(this.btnDesign_Click);

                this.btnDesign6.BackColor = Color.Transparent;
                this.btnDesign6.ActiveImage = ObtaRia.Main.CurrentTheme.MyScreen_Design6_Selected;
                this.btnDesign6.InactiveImage = ObtaRia.Main.CurrentTheme.MyScreen_Design6;
                this.btnDesign6.HighlightedImage = ObtaRia.Main.CurrentTheme.MyScreen_Design6;
                this.btnDesign6.Click += new System.EventHandler(this.btnDesign_Click);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// For Arabic, mirrors each control horizontally with newX = Width - controlWidth - oldX.
        /// With Width 506, btnDesign7 at x = 30 (width 83) moves to 506 - 83 - 30 = 393, and
        /// btnDesign2 at x = 360 moves to 63. The TopLeft button therefore ends up in the right
        /// column. The restore button goes from 306 to 506 - 170 - 306 = 30.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    // Uses the label's current Size. The label has AutoSize on, so after
                    // SetControlsText its width may no longer be the designer's 94.
                    this.lblLayout.Location = new System.Drawing.Point(this.Width - this.lblLayout.Size.Width - this.lblLayout.Location.X, this.lblLayout.Location.Y);
                    this.btnDesign7.Location = new System.Drawing.Point(this.Width - this.btnDesign7.Size.Width - this.btnDesign7.Location.X, this.btnDesign7.Location.Y);
                    this.btnDesign1.Location = new System.Drawing.Point(this.Width - this.btnDesign1.Size.Width - this.btnDesign1.Location.X, this.btnDesign1.Location.Y);
                    this.btnDesign2.Location = new System.Drawing.Point(this.Width - this.btnDesign2.Size.Width - this.btnDesign2.Location.X, this.btnDesign2.Location.Y);
                    this.btnDesign3.Location = new System.Drawing.Point(this.Width - this.btnDesign3.Size.Width - this.btnDesign3.Location.X, this.btnDesign3.Location.Y);
                    this.btnDesign5.Location = new System.Drawing.Point(this.Width - this.btnDesign5.Size.Width - this.btnDesign5.Location.X, this.btnDesign5.Location.Y);
                    this.btnDesign6.Location = new System.Drawing.Point(this.Width - this.btnDesign6.Size.Width - this.btnDesign6.Location.X, this.btnDesign6.Location.Y);
                    // Positions are computed once against the current width. They are not
                    // recomputed on resize, and running this method a second time would mirror
                    // everything back.
                    this.btnRestoreDefault.Location = new System.Drawing.Point(this.Width - this.btnRestoreDefault.Size.Width - this.btnRestoreDefault.Location.X, this.btnRestoreDefault.Location.Y);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        #endregion =============================== Helper Functions ==========

        #region ================================================ Click Events ======================

        /// <summary>
        /// Clears the focus flag on all six buttons and then sets it on the clicked one, so at most
        /// one button stays selected. The stored field is not updated here; GetProperties reads the
        /// choice later from the flags.
        /// </summary>
        private void btnDesign_Click(object sender, EventArgs e)
        {
            try
            {
                btnDesign7.IsFocus = false;
                btnDesign1.IsFocus = false;
                btnDesign2.IsFocus = false;
                btnDesign3.IsFocus = false;
                btnDesign5.IsFocus = false;
                btnDesign6.IsFocus = false;

                (sender as InnerButton_HoverImage).IsFocus = true;

                // Requests a repaint so the change of the selected image is drawn.
                this.Invalidate();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// Copies strategyChartLayout into the buttons: it clears every flag, then focuses the
        /// matching button. If the field holds a value outside the six cases, no button is focused.
        /// It does not repaint by itself; the restore handler calls Refresh afterwards.
        /// </summary>
        public void SetProperties()
        {
            try
            {
                btnDesign7.IsFocus = false;
                btnDesign1.IsFocus = false;
                btnDesign2.IsFocus = false;
                btnDesign3.IsFocus = false;
                btnDesign5.IsFocus = false;
                btnDesign6.IsFocus = false;
                switch (this.strategyChartLayout)
                {
                    case TickerChartLive_Properties.StrategyChartLayoutType.TopLeft:
                        this.btnDesign7.IsFocus = true;
                        break;
                    case TickerChartLive_Properties.StrategyChartLayoutType.TopMiddle:
                        this.btnDesign1.IsFocus = true;
                        break;
                    case TickerChartLive_Properties.StrategyChartLayoutType.TopRight:
                        this.btnDesign2.IsFocus = true;
                        break;
                    case TickerChartLive_Properties.StrategyChartLayoutType.BottomLeft:
                        this.btnDesign3.IsFocus = true;
                        break;
                    case TickerChartLive_Properties.StrategyChartLayoutType.BottomMiddle:
                        this.btnDesign5.IsFocus = true;
                        break;
                    case TickerChartLive_Properties.StrategyChartLayoutType.BottomRight:
                        this.btnDesign6.IsFocus = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        /// <summary>
        /// The checks run in sequence without else, so if several buttons were focused, the last
        /// match wins, and btnDesign6 has the highest priority. If none is focused, the stored
        /// value is returned unchanged. As a side effect, the field is overwritten with the current
        /// selection.
        /// </summary>
        public TickerChartLive_Properties.StrategyChartLayoutType GetProperties()
        {
            try
            {
                if (btnDesign7.IsFocus)
                    this.strategyChartLayout = TickerChartLive_Properties.StrategyChartLayoutType.TopLeft;
                if (btnDesign1.IsFocus)
                    this.strategyChartLayout = TickerChartLive_Properties.StrategyChartLayoutType.TopMiddle;
                if (btnDesign2.IsFocus)
                    this.strategyChartLayout = TickerChartLive_Properties.StrategyChartLayoutType.TopRight;
                if (btnDesign3.IsFocus)
                    this.strategyChartLayout = TickerChartLive_Properties.StrategyChartLayoutType.BottomLeft;
                if (btnDesign5.IsFocus)
                    this.strategyChartLayout = TickerChartLive_Properties.StrategyChartLayoutType.BottomMiddle;
                if (btnDesign6.IsFocus)
                    this.strategyChartLayout = TickerChartLive_Properties.StrategyChartLayoutType.BottomRight;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
            // Outside the try, so a value is returned even after a logged exception: whatever the
            // field held at that point.
            return this.strategyChartLayout;
        }

        /// <summary>
        /// Asks for a Yes/No confirmation, with the containing form as the dialog's owner, and acts
        /// only on Yes. The default layout is the StrategyChartLayout of a freshly constructed
        /// chart properties object. Only this control's state changes, so the owner must still call
        /// GetProperties to pick up the reset value.
        /// </summary>
        private void btnRestoreToDefault_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Restore to Default", 0), "", TcTextTranslation.ArabizingFormText("Are you sure to restore to default settings ?", 5)), this.FindForm()) == System.Windows.Forms.DialogResult.Yes)
                {
                    TickerChartLive_Properties.clsBackTesting_DockPanel_Chart_Properties p = new TickerChartLive_Properties.clsBackTesting_DockPanel_Chart_Properties();
                    
                    this.strategyChartLayout = p.StrategyChartLayout;
                    
                    SetProperties();
                    // Refresh repaints at once, so the restored selection shows before the handler
                    // returns.
                    this.Refresh();
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
        }

        #endregion =============================== Click Events ======================

        #region ================================================ Override Functions ======================

        /// <summary>
        /// Disposes the components container only on an explicit dispose, then lets the base class
        /// release the child controls and the window handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion =============================== Override Functions ======================
        /// <summary>
        /// Sets the 506 by 532 size that UpdateLayout mirrors against, and creates the components
        /// container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(506, 532);
        }
    }
}
