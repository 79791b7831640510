/*
 * Builds the application's bottom status bar, which shows a recording timer and a "Stop Recording"
 * item while a recording runs. The constructor applies the theme and layout direction and creates
 * both recording items hidden. EnterRecordingMode and ExitRecordingMode show or hide the items,
 * set InRecordMode, and start or stop a continuous background colour flash. UpdateStatus refreshes
 * the timer text from recording progress. The animation service sets the colour through the
 * IAnimatedControl members, which treat the animated integer as an ARGB colour.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common;
using Common.Animation;
using Common.ServerLogger;

using FenvoVo;
using FenvoVo.CustomStatusBar;

using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Recorder.Utils;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.Recorder;

using ObtaRia;

#endregion

namespace TickerChartLive.Views.Controls.StatusBar
{
    public class StatusBarControl : CustomStatusBar, IAnimatedControl
    {

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Flash animation built by StartFlashing, stopped by StopFlashing and disposed with the
        /// control.
        /// </summary>
        private ContinuousFlashing2ColorsAnimationObject mAnimationObject;
        private Color mStatusBarColor = Color.Empty;
        private FlatStatusbarItem mStopWatchItem;
        private FlatStatusbarItem mStopRecordingItem;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Windows Form Designer generated code       

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        public StatusBarControl()
        {
            try
            {
                // Layout direction follows the global Arabic flag; both recording items copy it
                // below.
                this.RightToLeft = ((Common.GlobalFlags.IsArabic) ? RightToLeft.Yes : RightToLeft.No);
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();

                // Set Theme
                this.BackColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_BackColor;

                this.Height = 24;

                // Items must exist before EnterRecordingMode, ExitRecordingMode or UpdateStatus
                // are called. If the constructor throws earlier, they stay null and the error is
                // only logged.
                InitRecordingControlers();

                //Handle the Disposed event
                this.Disposed += OnDisposed;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Creates both items hidden, so the bar looks normal until EnterRecordingMode. Gravity
        /// puts them on the right edge in Arabic and on the left otherwise.
        /// </summary>
        public void InitRecordingControlers()
        {
            mStopWatchItem = new FlatStatusbarItem();
            mStopWatchItem.Visible = false;
            mStopWatchItem.Enabled = false;
            mStopWatchItem.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_Subscription;
            // Zero placeholder shown until the first UpdateStatus call replaces it.
            mStopWatchItem.ItemText = "00:00:00";
            mStopWatchItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor;
            mStopWatchItem.ItemClick = TcAppSharedMethods.MBI_RenewSubscription_Activate;
            mStopWatchItem.Gravity = (Common.GlobalFlags.IsArabic ? Gravity.Right : Gravity.Left);
            mStopWatchItem.RightToLeft = this.RightToLeft;
            // This later assignment is the one that takes effect, so the timer uses the recording
            // text colour and not the plain foreground colour.
            mStopWatchItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_StatusbarItem_RecordingTextColor;
            mStopWatchItem.DisabledColorAlpha = 255;
            this.Controls.Add(mStopWatchItem);

            mStopRecordingItem = new FlatStatusbarItem();
            mStopRecordingItem.Visible = false;
            mStopRecordingItem.ItemText = TcTextTranslation.ArabizingFormText("Stop Recording", 319);
            // The stop icon is scaled to 12×12 pixels to fit the 24 px bar height.
            mStopRecordingItem.ItemImage = new Bitmap(ObtaRia.Main.CurrentTheme.RecorderStopRecording, 12, 12);
            mStopRecordingItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor;
            mStopRecordingItem.ItemClick = TcAppSharedMethods.MBI_RecordStop_Activate;
            mStopRecordingItem.Gravity = (Common.GlobalFlags.IsArabic ? Gravity.Right : Gravity.Left);
            mStopRecordingItem.RightToLeft = this.RightToLeft;
            mStopRecordingItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_StatusbarItem_RecordingTextColor;
            this.Controls.Add(mStopRecordingItem);
        }

        /// <summary>
        /// Set only by EnterRecordingMode and ExitRecordingMode in this class, so other code can
        /// ask whether recording is shown.
        /// </summary>
        public bool InRecordMode { get; set; }

        public void EnterRecordingMode()
        {
            mStopWatchItem.Visible = true;
            mStopRecordingItem.Visible = true;

            this.InRecordMode = true;

            StartFlashing();
        }

        public void ExitRecordingMode()
        {
            mStopWatchItem.Visible = false;
            mStopRecordingItem.Visible = false;

            InRecordMode = false;

            StopFlashing();
        }

        /// <summary>
        /// Formats the elapsed time with the recorder dialog's formatter, and Refresh repaints at
        /// once so the timer ticks visibly.
        /// </summary>
        public void UpdateStatus(RecordingEventArgs e)
        {
            mStopWatchItem.ItemText = ShowRecordingDialog.FormatSpan(e.Elapsed);
            this.Refresh();
        }
        // Animation function
        //====================
        #region Animation
        public void StartFlashing()
        {
            // Second flash colour, derived from the theme recording back colour with a 0.4
            // adjustment factor.
            Color recordingColor = DrawingUtils.AdjustColor(ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_StatusbarItem_RecordingBackColor, 0.4f);
            // The bar's BackColor at this moment becomes the first flash colour. Both colours are
            // passed as ARGB integers, which SetAnimatedPropertyValue turns back into colours,
            // with 2000 as the timing value.
            mAnimationObject = new ContinuousFlashing2ColorsAnimationObject(this, AnimationProperty.Animation_BackColor, 2000, this.BackColor.ToArgb(), recordingColor.ToArgb(), null, true);
            AnimationService.Instance.StartAnimation(mAnimationObject);
        }
        public void StopFlashing()
        {
            if (mAnimationObject != null)
            {
                AnimationService.Instance.StopAnimation(mAnimationObject);
            }
        }

        public bool IsControlSupportsTransparentBackColor()
        {
            return DrawingUtils.DoseControlSupportsTransparentBackColor(this);
        }

        /// <summary>
        /// Decodes the ARGB integer from the animation into BackColor; the property name is not
        /// used.
        /// </summary>
        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
            this.BackColor = Color.FromArgb(value);
            this.Invalidate();
        }

        /// <summary>
        /// Returns the recording back colour adjusted by 1.7, not the current BackColor.
        /// </summary>
        public int GetAnimatedPropertyValue(string propertyName)
        {
            Color recordingColor = DrawingUtils.AdjustColor(ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_StatusbarItem_RecordingBackColor, 1.7f);
            return recordingColor.ToArgb();
        }
        #endregion

        /// <summary>
        /// Releases the flash animation if recording mode was ever entered.
        /// </summary>
        private void OnDisposed(object sender, EventArgs eventArgs)
        {
            if (mAnimationObject != null)
            {
                mAnimationObject.Dispose();
            }
        }

        bool IAnimatedControl.IsHandleCreated
        {
            get
            {
                return this.IsHandleCreated;
            }
        }
    }
}
