/*
 * Shows a thin message bar with a settings button along the bottom of a grid, raised into view by
 * an animation and then hidden. The grid is given to the constructor, and its size sets the bar's
 * width and position. Show sets the text and starts a Top animation that ends by calling
 * HideControl. While the pointer is over the bar or its button, the animation is paused, and it
 * resumes when the pointer leaves. Clicks are passed to subscribers as LogScreenClick or
 * LogScreenSettings, and a grid resize moves the bar and stops the animation.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common.Animation;

using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomControls.EventLessControls;

using ObtaRia;
using Common;

#endregion

namespace TickerChartLive.Views.Controls.PopupMessage
{
    public class PopupMessageFilterLogControl : UserControl, IAnimatedControl
    {
        #region Fields
        public event EventHandler LogScreenSettings;
        public event EventHandler LogScreenClick;
        /// <summary>
        /// Grid whose height and width position the bar and whose Resize event this control
        /// subscribes to.
        /// </summary>
        private CustomGrid mParentCtrl;
        private PlayPauseReverseNumericalAnimationObject mAnimationObject;

        private InnerButton btnSettings;
        private EventLessCustomLabel labelMsg;
        /// <summary>
        /// Shared by all instances and created once in the static constructor from the theme in
        /// effect at that moment.
        /// </summary>
        private static Pen pen;
        private System.ComponentModel.IContainer components = null;
        #endregion

        public PopupMessageFilterLogControl(CustomGrid parent)
        {
            mParentCtrl = parent;

            // Double buffering with all painting in WM_PAINT and user painting avoids flicker
            // while Top changes on every animation step.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            InitializeComponent();
            // InitDesigner sizes the label from the control's current size before Height is fixed
            // at 30. The anchors keep the label's 2 px inset when the height changes.
            InitDesigner();

            this.Height = 30;

            this.Disposed += OnDisposed;
        }

        private void InitDesigner()
        {
            labelMsg = new EventLessCustomLabel();
            btnSettings = new InnerButton();

            btnSettings.InactiveImage = ObtaRia.Main.CurrentTheme.Chart_Mini_FilterLog_Settings_Image.CreateAlphaImage(.50f);
            btnSettings.ActiveImage = ObtaRia.Main.CurrentTheme.Chart_Mini_FilterLog_Settings_Image;
            btnSettings.HighlightedImage = ObtaRia.Main.CurrentTheme.Chart_Mini_FilterLog_Settings_Image;
            btnSettings.Click += btnSettings_Click;
            btnSettings.MouseEnter += btnSettings_MouseEnter;
            btnSettings.MouseLeave += btnSettings_MouseLeave;
            // 
            // labelMsg
            // 
            labelMsg.Dock = DockStyle.None;
            labelMsg.Location = new Point(2, 2);
            labelMsg.Size = new Size(this.Width - 4, this.Height - 4);
            // All four anchors make the label grow and shrink with the bar, keeping its 2 px
            // margin on each side.
            labelMsg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            labelMsg.AutoSize = false;
            labelMsg.Name = "labelMsg";
            labelMsg.TabIndex = 1;
            labelMsg.BackColor = ObtaRia.Main.CurrentTheme.MarketWatch_Popup_BackColor;
            labelMsg.LabelForeColor = ObtaRia.Main.CurrentTheme.MarketWatch_Popup_FontColor;
            labelMsg.Font = ObtaRia.Main.CurrentTheme.LargeFont.Font;
            labelMsg.BorderStyle = BorderStyle.FixedSingle;
            // Text is placed against the reading edge: left in left-to-right layout, right when
            // RightToLeft is Yes.
            labelMsg.TextAlign = ((this.RightToLeft != RightToLeft.Yes) ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleRight);

            // 
            // ctrl_PopupMessage_FilterLog
            // 
            this.Padding = new Padding(2);
            this.BackColor = ObtaRia.Main.CurrentTheme.MarketWatch_Popup_BackColor;
            this.Paint += ctrl_PopupMessage_FilterLog_Paint;
            this.MouseEnter += ctrl_PopupMessage_FilterLog_MouseEnter;
            this.MouseLeave += ctrl_PopupMessage_FilterLog_MouseLeave;
            this.Click += ctrl_PopupMessage_FilterLog_Click;
            this.Controls.Add(btnSettings);
            this.Controls.Add(labelMsg);

            // The bar follows the grid's size from here on, through _Parent_Resize.
            mParentCtrl.Resize += _Parent_Resize;
        }

        /// <summary>
        /// Draws a 2 px frame, 1 px in from the edges, in the theme popup back colour.
        /// </summary>
        private void ctrl_PopupMessage_FilterLog_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(pen, 1, 1, Width - 2, Height - 2);
        }

        /// <summary>
        /// Pausing while the pointer is over the bar keeps the message from moving or hiding while
        /// the user reads or clicks it.
        /// </summary>
        private void ctrl_PopupMessage_FilterLog_MouseEnter(object sender, EventArgs e)
        {
            AnimationService.Instance.PauseAnimation(mAnimationObject);
        }

        /// <summary>
        /// The button is a child control, so entering it fires the bar's MouseLeave first. Pausing
        /// again here keeps the animation stopped while the pointer is over the button.
        /// </summary>
        private void btnSettings_MouseEnter(object sender, EventArgs e)
        {
            AnimationService.Instance.PauseAnimation(mAnimationObject);
        }

        private void btnSettings_MouseLeave(object sender, EventArgs e)
        {
            AnimationService.Instance.ResumeAnimation(mAnimationObject);
        }

        private void ctrl_PopupMessage_FilterLog_MouseLeave(object sender, EventArgs e)
        {
            AnimationService.Instance.ResumeAnimation(mAnimationObject);
        }

        private void ctrl_PopupMessage_FilterLog_Click(object sender, EventArgs e)
        {
            if (LogScreenClick != null)
            {
                LogScreenClick(this, e);
            }
        }

        /// <summary>
        /// The bar's left edge sits at x = 2 and its width is the grid width minus 4, e.g. 2 to 298
        /// for a 300 px grid. Top is set to the grid height, and a running animation is stopped so
        /// it does not overwrite the new position.
        /// </summary>
        private void _Parent_Resize(object sender, EventArgs e)
        {
            this.Location = new Point(2, mParentCtrl.Height);
            this.Width = mParentCtrl.Width - 4;


            if (mAnimationObject != null)
            {
                AnimationService.Instance.StopAnimation(mAnimationObject);
            }

            UpdateControlBoxButtonsLocation();
        }

        private void UpdateControlBoxButtonsLocation()
        {
            // Places the button 7 px in from the right edge, e.g. 300 - 16 - 7 = 277 for a 300 px
            // bar with a 16 px image. In right-to-left layout it sits at x = 3.
            int x = ClientRectangle.Width - btnSettings.InactiveImage.Width - 7;
            if (RightToLeft == RightToLeft.Yes)
                x = 3;

            btnSettings.Location = new Point(x, 3);
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            if (LogScreenSettings != null)
            {
                LogScreenSettings(this, e);
            }
        }

        /// <summary>
        /// Each call replaces the text and starts a new animation from the current state, whether
        /// the bar was hidden or already showing.
        /// </summary>
        public void Show(string textMessage)
        {
            if (!this.Visible)
                this.Visible = true;

            labelMsg.Text = textMessage;
            BringToFront();

            // Bottom-aligns the bar inside the grid, e.g. a 200 px grid and a 30 px bar give a Top
            // of 170.
            int startingTop = mParentCtrl.Height - this.Height;
            // HideControl is passed as the completion callback, and 3000 with startingTop are
            // handed to the animation along with the 250 value.
            mAnimationObject = new PlayPauseReverseNumericalAnimationObject(this, AnimationProperty.Animation_Top, 250, startingTop, HideControl, 3000, startingTop);
            AnimationService.Instance.StartAnimation(mAnimationObject);
        }

        private void OnDisposed(object sender, EventArgs eventArgs)
        {
            if (mAnimationObject != null)
            {
                mAnimationObject.Dispose();
            }
        }

        /// <summary>
        /// Moves the bar to the grid's Bottom so it is no longer within the grid's visible rows.
        /// </summary>
        public void HideControl()
        {
            this.Top = mParentCtrl.Bottom;
        }

        bool IAnimatedControl.IsHandleCreated
        {
            get
            {
                return this.IsHandleCreated;
            }
        }

        public bool IsControlSupportsTransparentBackColor()
        {
            return false;
        }

        /// <summary>
        /// Every animated value becomes Top, whatever property name the service passes.
        /// </summary>
        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
            this.Top = value;
            this.Invalidate();
        }

        public int GetAnimatedPropertyValue(string propertyName)
        {
            return this.Top;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Runs once, before first use of the type, so later theme changes do not change the frame
        /// colour.
        /// </summary>
        static PopupMessageFilterLogControl()
        {
            pen = new Pen(ObtaRia.Main.CurrentTheme.MarketWatch_Popup_BackColor, 2);
        }
    }
}
