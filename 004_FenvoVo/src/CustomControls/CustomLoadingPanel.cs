/*
 * Provides an overlay panel that stays hidden until ShowLoadingImage is called, then draws a
 * spinning arc at its centre. A ContinuousNumericAnimationObject registered with AnimationService
 * drives the spin by pushing angle values into SetAnimatedPropertyValue. Each value is stored and
 * triggers a repaint, and the Paint handler draws the arc while the loading flag is set.
 * HideLoadingImage reverses these steps, and disposing the panel disposes the animation.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.Animation;
using Common.ServerLogger;
using FenvoVo.CustomControls.ChartDrawingProperty;
using ObtaRia;

namespace FenvoVo.CustomControls
{
    public class CustomLoadingPanel : CustomPanel, IAnimatedControl
    {
        #region Private Variables
        ContinuousNumericAnimationObject ajaxLoaderAnimation;
        private bool isLoadingImageOn;
        private int degreeoffset;
        #endregion

        public CustomLoadingPanel() : base()
        {
            this.BackColor = Color.Transparent;
            this.Visible = false;
            // The animation addresses this panel through IAnimatedControl, and "Degree" is the
            // property name it passes. The setter here ignores the name.
            this.ajaxLoaderAnimation = new ContinuousNumericAnimationObject(this, "Degree", 500, 360, null);

            this.Paint      += new PaintEventHandler(CustomLoadingPanel_Paint);
            this.Disposed   += new System.EventHandler(this.OnDisposed);
        }

        #region Public Methods
        public void ShowLoadingImage()
        {
            // Repeated calls are no-ops, so the animation is never started twice.
            if (isLoadingImageOn)
                return;

            this.isLoadingImageOn = true;

            // Each showing starts the arc from angle zero.
            this.degreeoffset = 0;
            this.Visible = true;
            // Raised above its siblings so the spinner covers the content beneath it.
            this.BringToFront();
            AnimationService.Instance.StartAnimation(this.ajaxLoaderAnimation);
        }

        public void HideLoadingImage()
        {
            if (isLoadingImageOn == false)
                return;

            this.isLoadingImageOn = false;
            this.Visible = false;
            AnimationService.Instance.StopAnimation(this.ajaxLoaderAnimation);
            
            Invalidate();            
        }
        #endregion Public Methods

        #region Private Methods
        private void CustomLoadingPanel_Paint(object sender, PaintEventArgs e)
        {
            if (isLoadingImageOn)
            {
                DrawLoadingImage(e.Graphics);
            }
        }


        public void DrawLoadingImage(Graphics g)
        {
            var oldSmoothingMode = g.SmoothingMode;
            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;

                float sizef     = 50;
                // Centres a 50-pixel square. On a 200 by 100 panel its top-left corner is at (75,
                // 25).
                PointF location = new PointF(this.Width / 2 - (sizef / 2), this.Height / 2 - (sizef / 2));
                using (Pen pen = new Pen(Main.CurrentTheme.Others_AjaxLoaderColor, 6))
                {
                    // The 330-degree sweep leaves a 30-degree gap, which makes the rotation
                    // visible as the start angle advances.
                    g.DrawArc(pen, new RectangleF(location.X, location.Y, sizef, sizef), this.degreeoffset, 330f);
                } 
            }
            catch (Exception ex)
            {
                // Drawing errors are logged and swallowed, and the finally block still restores
                // the caller's smoothing mode.
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                g.SmoothingMode = oldSmoothingMode;
            }
        }
        #endregion Private Methods

        #region IAnimatedControl Implementations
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
        /// Stores the angle and repaints, which advances the spinner by one animation step.
        /// </summary>
        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
            this.degreeoffset = value;
            this.Invalidate();
        }

        public int GetAnimatedPropertyValue(string propertyName)
        {
            return this.degreeoffset;
        }

        private void OnDisposed(object sender, EventArgs eventArgs)
        {
            if (this.ajaxLoaderAnimation != null)
            {
                this.ajaxLoaderAnimation.Dispose();
            }
        }
        #endregion
    }
}
