/*
 * Lets the user choose a line width from 1 to 4 by moving a knob panel along a fixed 119x28 track.
 * Each width has a fixed knob x position. Setting LineSize clamps the value and moves the knob
 * without raising an event. Dragging the knob or clicking the track moves it to a snap position
 * and raises LineSizeChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObtaRia;
using Common;

namespace FenvoVo.CustomControls.ChartDrawingProperty
{
       public class LineWidthBar : UserControl
       {

              #region ----------  Controls  ----------

              private System.ComponentModel.Container components = null;

              protected override void Dispose(bool disposing)
              {
                  try
                  {
                      if (disposing && components != null)
                      {
                          components.Dispose();
                      }
                  }
                  finally
                  {
                      base.Dispose(disposing);
                  }
              }

              internal Panel LineSizePanel;
              internal Panel Panel4;
              private void InitializeComponent()
              {
                  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LineWidthBar));
                  this.LineSizePanel = new System.Windows.Forms.Panel();
                  this.LineSizePanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LineSizePanel_MouseClick);
                  this.Panel4 = new System.Windows.Forms.Panel();
                  this.Panel4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panel4_MouseMove);
                  this.LineSizePanel.SuspendLayout();
                  this.SuspendLayout();
                  this.LineSizePanel.BackgroundImage = ObtaRia.Main.CurrentTheme.Chart_DrawingProperties_LineSize;
                  this.LineSizePanel.BackgroundImageLayout = ImageLayout.Center;
                  this.LineSizePanel.Controls.Add(this.Panel4);
                  this.LineSizePanel.Location = new System.Drawing.Point(3, 3);
                  this.LineSizePanel.Name = "LineSizePanel";
                  this.LineSizePanel.Size = new System.Drawing.Size(113, 22);
                  this.LineSizePanel.TabIndex = 4;

                  this.Panel4.BackColor = Color.Transparent;
                  this.Panel4.BackgroundImage = ObtaRia.Main.CurrentTheme.Chart_DrawingProperties_LineSizeKnob;
                  this.Panel4.BackgroundImageLayout = ImageLayout.Center;
                  this.Panel4.Location = new System.Drawing.Point(0, 1);
                  this.Panel4.Name = "Panel4";
                  this.Panel4.Size = new System.Drawing.Size(21, 21);
                  this.Panel4.TabIndex = 4;

                  this.AutoScaleMode = AutoScaleMode.None;
                  this.Controls.Add(this.LineSizePanel);
                  this.MaximumSize = new Size(119, 28);
                  this.MinimumSize = new Size(119, 28);
                  this.Name = "LineSizeTrans";
                  this.Size = new System.Drawing.Size(119, 28);
                  this.LineSizePanel.ResumeLayout(false);
                  this.ResumeLayout(false);

              }
              #endregion

              #region ----------  Members  ----------
              /// <summary>
              /// Knob x positions for widths 1 to 4, indexed by width minus one.
              /// </summary>
              private int[] mLocations;

              #endregion

              #region ----------  Public Events  ----------

              #endregion

              #region ----------  Properties  ----------
              private int curSize;
              public int LineSize
              {
                  set { curSize = value; RefreshLineSizePanel(); }
                  get { return curSize; }
              }
              #endregion

              #region ----------  Constructors  ----------

              public LineWidthBar()
              {
                  KeyCheckUtils.PermissionCheckingUtils.EstimatePermmison();
                  this.InitializeComponent();
                  mLocations = new int[4] { 0, 27, 60, 91 };
              }
              #endregion


              #region ----------  Handlers  ----------
              private void RefreshLineSizePanel()
              {
                  // The clamped value is written back, so LineSize then reads 1 to 4; for example,
                  // 7 becomes 4 and the knob moves to x = 91.
                  if (curSize < 1) curSize = 1;
                  if (curSize > 4) curSize = 4;
                  Panel4.Location = new Point(mLocations[curSize - 1], Panel4.Location.Y);
              }

              public event EventHandler LineSizeChanged;

              /// <summary>
              /// e.X is relative to the 21-wide knob. While the left button is held, moving past x
              /// = 31 steps up one width and moving below x = -10 steps down one. Each move event
              /// changes the width by at most one step.
              /// </summary>
              public void Panel4_MouseMove(object sender, MouseEventArgs e)
              {
                  if (e.Button == MouseButtons.Left)
                  {
                      if (e.X > Panel4.Width + 10 & curSize < 4)
                      {
                          curSize += 1;
                          Panel4.Location = new Point(mLocations[curSize - 1], Panel4.Location.Y);
                          if (LineSizeChanged != null)
                              LineSizeChanged(this, new EventArgs());
                      }
                      else if (e.X < -10 & curSize > 1)
                      {
                          curSize -= 1;
                          Panel4.Location = new Point(mLocations[curSize - 1], Panel4.Location.Y);
                          if (LineSizeChanged != null)
                              LineSizeChanged(this, new EventArgs());
                      }
                  }
              }

              /// <summary>
              /// Picks the snap position whose knob centre is nearest the click horizontally. A
              /// click at x = 50 against centres 10, 37, 70 and 101 gives distances 40, 13, 20 and
              /// 51, so the width becomes 2.
              /// </summary>
              public void LineSizePanel_MouseClick(object sender, MouseEventArgs e)
              {
                  int index = -1;
                  double distance = double.MaxValue;

                  for (int i = 0; i <= mLocations.Length - 1; i++)
                  {
                      //target point cx,cy
                      double dist = MathUtils.Distance(new Point(e.X, (int)(LineSizePanel.Height / 2.0)), new Point((int)(mLocations[i] + Panel4.Width / 2.0), LineSizePanel.Height / 2));
                      if (dist < distance)
                      {
                          distance = dist;
                          index = i;
                      }
                  }

                  // The event is raised only when the knob actually moves to a different position.
                  if (Panel4.Location.X != mLocations[index])
                  {
                      curSize = index + 1;

                      Panel4.Location = new Point(mLocations[index], Panel4.Location.Y);
                      if (LineSizeChanged != null)
                          LineSizeChanged(this, new EventArgs());
                  }
                  
              }

              #endregion
       }
}
