/*
 * Picks a line width from 1 to 4 by moving a small thumb panel along a track panel to one of four
 * fixed x offsets. Dragging the thumb steps the size one at a time, and clicking the track snaps
 * it to the nearest stop; both raise LineSizeChanged. Setting LineSize clamps the value and moves
 * the thumb without raising the event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace ChartControl4.GaldaTix.CustomControls.DesignerBasedControls
{
    public class SmallLineWidthBar : UserControl
    {
        public SmallLineWidthBar()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            // X offsets of the thumb for sizes 1 to 4; LineSize n uses entry n - 1.
            linesPointsList = new[] {0, 20, 43, 65};
        }

        // UserControl overrides dispose to clean up the component list.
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

        private Container components;
        internal Panel LineSizePanel;
        internal Panel LineSizePanel4;

        private void InitializeComponent()
        {
            this.LineSizePanel = new System.Windows.Forms.Panel();
            this.LineSizePanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LineSizePanel_MouseClick);
            this.LineSizePanel4 = new System.Windows.Forms.Panel();
            this.LineSizePanel4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panel4_MouseMove);
            this.LineSizePanel.SuspendLayout();
            this.SuspendLayout();
            // LineSizePanel 
            this.LineSizePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.LineSizePanel.Controls.Add(this.LineSizePanel4);
            this.LineSizePanel.Location = new System.Drawing.Point(0, 2);
            this.LineSizePanel.Name = "LineSizePanel";
            this.LineSizePanel.Size = new System.Drawing.Size(85, 22);
            this.LineSizePanel.TabIndex = 4;
            // LineSizePanel4 
            this.LineSizePanel4.BackColor = System.Drawing.Color.Transparent;
            this.LineSizePanel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.LineSizePanel4.Location = new System.Drawing.Point(-3, 0);
            this.LineSizePanel4.Name = "LineSizePanel4";
            this.LineSizePanel4.Size = new System.Drawing.Size(21, 21);
            this.LineSizePanel4.TabIndex = 4;
            // SmallLineWidthBar 
            base.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LineSizePanel);
            this.Name = "SmallLineWidthBar";
            this.Size = new System.Drawing.Size(85, 26);
            this.LineSizePanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private int[] linesPointsList;
        private int _LineSize = 0;

        public int LineSize
        {
            get { return _LineSize; }
            set
            {
                _LineSize = value;
                RefreshLineSizePanel();
            }
        }

        private void RefreshLineSizePanel()
        {
            // Out-of-range values are clamped before the offsets are indexed, so 0 becomes 1 and 7
            // becomes 4.
            if (_LineSize < 1)
                _LineSize = 1;
            if (_LineSize > 4)
                _LineSize = 4;
            LineSizePanel4.Location = new Point(linesPointsList[_LineSize - 1], LineSizePanel4.Location.Y);
        }

        public void Panel4_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // e.X is relative to the thumb, so with its width of 21 the pointer must pass x 31
                // to step up or go below -5 to step down. Each move event changes the size by at
                // most one.
                if ((e.X > LineSizePanel4.Width + 10) & (_LineSize < 4))
                {
                    _LineSize += 1;
                    LineSizePanel4.Location = new Point(linesPointsList[_LineSize - 1], LineSizePanel4.Location.Y);
                    if (LineSizeChanged != null)
                        LineSizeChanged(this, new EventArgs());
                }
                else if ((e.X < -5) & (_LineSize > 1))
                {
                    _LineSize -= 1;
                    LineSizePanel4.Location = new Point(linesPointsList[_LineSize - 1], LineSizePanel4.Location.Y);
                    if (LineSizeChanged != null)
                        LineSizeChanged(this, new EventArgs());
                }
            }
        }

        public void LineSizePanel_MouseClick(object sender, MouseEventArgs e)
        {
            var closestPointIndex = -1;
            var diff = double.MaxValue;
            // Compares the click x with each stop's centre, which is its offset plus 10, giving
            // centres 10, 30, 53 and 75. A click at 40 is 30, 10, 13 and 35 away from them, so it
            // picks size 2.
            for (var i = 0; i <= linesPointsList.Length - 1; i++)
            {
                var dist = Common.MathUtils.Distance(new Point(e.X, LineSizePanel.Height / 2),
                    new Point(linesPointsList[i] + LineSizePanel4.Width / 2, LineSizePanel.Height / 2));
                if (dist < diff)
                {
                    diff = dist;
                    closestPointIndex = i;
                }
            }
            // Nothing is raised when the nearest stop is where the thumb already sits.
            if (LineSizePanel4.Location.X != linesPointsList[closestPointIndex])
            {
                _LineSize = closestPointIndex + 1;
                LineSizePanel4.Location = new Point(linesPointsList[closestPointIndex], LineSizePanel4.Location.Y);
                if (LineSizeChanged != null)
                    LineSizeChanged(this, new EventArgs());
            }
        }

        public event EventHandler LineSizeChanged;
    }
}
