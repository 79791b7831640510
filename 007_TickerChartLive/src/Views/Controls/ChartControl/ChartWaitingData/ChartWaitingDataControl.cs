/*
 * A placeholder picture box shown while chart data is pending. The constructor copies the theme's
 * colours and animated image, then sizes and pads the box and hooks the paint and dispose
 * handlers. The paint handler draws a two-tone double border inside the client area, and the
 * disposed handler releases the copied image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObtaRia;

namespace TickerChartLive.Views.Controls.ChartControl.ChartWaitingData
{
    public class ChartWaitingDataControl : PictureBox
    {
        private System.ComponentModel.Container components;

        private Image waitingImage;
        private Color waitingBackColor;
        private Color borderColor1;
        private Color borderColor2;

        #region " Component Dispose "

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null) components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ChartWaitingDataControl
            // 
            this.Name = "ChartWaitingDataControl";
            this.Size = new System.Drawing.Size(505, 150);
            this.ResumeLayout(false);
        }

        #endregion

        public ChartWaitingDataControl()
        {
            InitializeComponent();

                waitingImage = Main.CurrentTheme.ChartWaitingAnimatedImage;
                waitingBackColor = Main.CurrentTheme.ChartWaiting_BackColor;
                borderColor1 = Main.CurrentTheme.ChartWaiting_BorderColor1;
                borderColor2 = Main.CurrentTheme.ChartWaiting_BorderColor2;

                // This size replaces the 505 by 150 set in InitializeComponent, so it must run
                // after that call.
                this.Size = new System.Drawing.Size(225, 70);
                this.Padding = new Padding(2, 30, 2, 2);
                this.BackColor = waitingBackColor;
                // The theme image is cloned so that disposing this control's copy leaves the
                // shared theme image usable.
                Image = (Image)waitingImage.Clone();
                SizeMode = PictureBoxSizeMode.CenterImage;

                Paint += ctrl_ChartWaitingData_Paint;
                Disposed += ctrl_ChartWaitingData_Disposed;
        }

        private void ctrl_ChartWaitingData_Disposed(object sender, EventArgs e)
        {
            if (Image != null)
            {
                Image.Dispose();
                // Clearing Image stops the picture box from later drawing an image that has
                // already been disposed.
                Image = null;
            }
        }

        public void ctrl_ChartWaitingData_Paint(object sender, PaintEventArgs e)
        {
            using (Pen p = new Pen(borderColor1))
                e.Graphics.DrawRectangle(p, new Rectangle(0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1));
            using (Pen p = new Pen(borderColor2))
                e.Graphics.DrawRectangle(p, new Rectangle(1, 1, ClientRectangle.Width - 3, ClientRectangle.Height - 3));
        }
    }
}
