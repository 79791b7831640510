/*
 * A horizontal opacity slider: a handle panel slides inside a bar panel whose background can show
 * a gradient of the chosen colour, fading from opaque to transparent. Value and MaximumValue map
 * linearly onto the handle's X position. Dragging the handle or clicking the bar maps that
 * position back onto Value and raises ValueChanged. Setting Value or MaximumValue from code only
 * moves the handle and raises no event. Every positioning path clamps the handle X to the range
 * from 1 to bar width minus handle width minus 1.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObtaRia;
using Common;

namespace FenvoVo.CustomControls.ChartDrawingProperty
{
       public class TransparncyTrackBar : UserControl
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

              internal Panel TransperncyBarPanel;
              internal Panel TransperncyHandlePanel;
              private void InitializeComponent()
              {
                  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransparncyTrackBar));
                  this.TransperncyBarPanel = new System.Windows.Forms.Panel();
                  this.TransperncyBarPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TransperncyBarPanel_MouseClick);
                  this.TransperncyBarPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.TransperncyBarPanel_Paint);
                  this.TransperncyHandlePanel = new System.Windows.Forms.Panel();
                  this.TransperncyHandlePanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TransperncyHandlePanel_MouseMove);
                  this.TransperncyHandlePanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TransperncyHandlePanel_MouseDown);
                  this.TransperncyBarPanel.SuspendLayout();
                  this.SuspendLayout();

                  this.TransperncyBarPanel.BackgroundImage =  ObtaRia.Main.CurrentTheme.Chart_DrawingProperties_OpacityBar_Image;
                  this.TransperncyBarPanel.BackgroundImageLayout = ImageLayout.Center;
                  this.TransperncyBarPanel.Controls.Add(this.TransperncyHandlePanel);
                  this.TransperncyBarPanel.Location = new System.Drawing.Point(1, -1);
                  this.TransperncyBarPanel.Name = "TransperncyBarPanel";
                  this.TransperncyBarPanel.Size = new System.Drawing.Size(110, 22);
                  this.TransperncyBarPanel.TabIndex = 6;
                  this.TransperncyHandlePanel.BackColor = Color.Transparent;
                  this.TransperncyHandlePanel.BackgroundImage = ObtaRia.Main.CurrentTheme.Chart_DrawingProperties_LineSizeKnob;
                  this.TransperncyHandlePanel.BackgroundImageLayout = ImageLayout.Center;
                  this.TransperncyHandlePanel.Location = new System.Drawing.Point(0, 1);
                  this.TransperncyHandlePanel.Name = "TransperncyHandlePanel";
                  this.TransperncyHandlePanel.Size = new System.Drawing.Size(21, 21);
                  this.TransperncyHandlePanel.TabIndex = 4;
                  this.AutoScaleMode = AutoScaleMode.None;
                  this.Controls.Add(this.TransperncyBarPanel);
                  this.Name = "TransparncyTrackBar";
                  this.Size = new System.Drawing.Size(114, 20);
                  this.TransperncyBarPanel.ResumeLayout(false);
                  this.ResumeLayout(false);
              }

              #endregion

              #region ----------  Members  ----------
              private int mValue;
              /// <summary>
              /// Upper end of the value range, set to 255 in the constructor; every
              /// position-to-value conversion scales by it.
              /// </summary>
              private int mMaximumValue;
              private Color mColor;
              private Bitmap mImage;
              #endregion

              #region ----------  Public Events  ----------

              public event EventHandler ValueChanged;
              private void TransValueChanged()
              {
                  if (ValueChanged != null)
                      ValueChanged(this, new EventArgs());
              }
              #endregion

              #region ----------  Properties  ----------
              /// <summary>
              /// Cursor position inside the handle at the last left press. MouseMove subtracts it
              /// from the current cursor X, so the handle follows the drag distance instead of
              /// jumping its left edge to the cursor.
              /// </summary>
              private Point mTrackBarMouseDown = Point.Empty;

              public int Value
              {
                  set
                  {
                      // Not range-checked here and raises no ValueChanged; only the mouse handlers
                      // do. The handle position is still clamped in RefreashTransBar.
                      mValue = value;
                      RefreashTransBar();
                  }
                  get { return mValue; }
              }

              public int MaximumValue
              {
                  set { mMaximumValue = value; RefreashTransBar(); }
                  get { return mMaximumValue; }
              }

              public Color Color
              {
                  // Every assignment rebuilds the bar background from the colour.
                  set { mColor = value; CreateImageFromColor(); }
                  get { return mColor; }
              }
              #endregion

              #region ----------  Constructors  ----------

              public TransparncyTrackBar()
              {
                  KeyCheckUtils.PermissionCheckingUtils.EstimatePermmison();
                  InitializeComponent();
                  mMaximumValue = 255;
                  mValue = 0;
                  mImage = new Bitmap(TransperncyBarPanel.BackgroundImage.Clone() as Image);
              }

              protected override void OnSizeChanged(EventArgs e)
              {
                  // Only the bar stretches with the control. The handle keeps its X until the next
                  // Value or MaximumValue assignment.
                  TransperncyBarPanel.Width = this.Width;
                  base.OnSizeChanged(e);
              }

              #endregion


              #region ----------  Privates  ----------
              private void CreateImageFromColor()
              {
                  // Starts from a fresh clone of the theme image each time, so gradients from
                  // earlier colours do not stack.
                  Bitmap createdimage = (Bitmap)ObtaRia.Main.CurrentTheme.Chart_DrawingProperties_OpacityBar_Image.Clone();
                  using (Graphics g = Graphics.FromImage(createdimage))
{
                    // The gradient runs along the vertical middle, from alpha 255 at x 0 to alpha
                    // 0 at the control's width rather than the image width.
                    using (LinearGradientBrush brush = new LinearGradientBrush(new Point(0, createdimage.Height / 2), new Point(this.Width, createdimage.Height / 2), Color.FromArgb(255, mColor), Color.FromArgb(0, mColor)))
{
                                 g.FillRectangle(brush, new Rectangle(0, 0, createdimage.Width, createdimage.Height));
}
}

                  TransperncyBarPanel.BackgroundImage = createdimage;
                  Invalidate();
              }

              private void RefreashTransBar()
              {
                  try
                  {
                      // Example with bar 110, handle 21 and maximum 255: a value of 128 gives
                      // 128/255*89 = 44. A value of 0 is clamped to 1, and 255 gives 89, which is
                      // clamped to 88.
                      int pointX = (int)((mValue / (double)mMaximumValue) * (TransperncyBarPanel.Width - TransperncyHandlePanel.Width));
                      if (pointX <= 0) pointX = 1;
                      if (pointX + TransperncyHandlePanel.Width + 1 > TransperncyBarPanel.Width) pointX = TransperncyBarPanel.Width - TransperncyHandlePanel.Width - 1;
                      TransperncyHandlePanel.Location = new Point(pointX, TransperncyHandlePanel.Location.Y);
                  }
                  catch (Exception) { }
              }

              public void TransperncyHandlePanel_MouseMove(object sender, MouseEventArgs e)
              {
                  try
                  {
                      if (e.Button == MouseButtons.Left)
                      {
                          // e.X is relative to the handle, so the handle shifts by the distance
                          // the cursor moved since the press.
                          int pointX = TransperncyHandlePanel.Location.X + (e.X - mTrackBarMouseDown.X);
                          if (pointX <= 0) pointX = 1;
                          if (pointX + TransperncyHandlePanel.Width + 1 > TransperncyBarPanel.Width) pointX = TransperncyBarPanel.Width - TransperncyHandlePanel.Width - 1;

                          // This reverses the mapping in RefreashTransBar. With bar 110 and handle
                          // 21, X 44 gives 255*44/89 = 126.
                          mValue = (int)(mMaximumValue * (pointX / (double)(TransperncyBarPanel.Width - TransperncyHandlePanel.Width)));
                          TransperncyHandlePanel.Location = new Point(pointX, TransperncyHandlePanel.Location.Y);

                          TransValueChanged();
                      }
                  }
                  catch (Exception ex)
                  {
                      Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                  }

              }

              public void TransperncyHandlePanel_MouseDown(object sender, MouseEventArgs e)
              {
                  if (e.Button == MouseButtons.Left)
                  {
                      mTrackBarMouseDown = e.Location;
                  }
              }

              public void TransperncyBarPanel_MouseClick(object sender, MouseEventArgs e)
              {
                  try
                  {
                      // Centres the handle on the click point: a click at x 60 gives 60 - 10.5 =
                      // 49.5, truncated to 49.
                      int pointX = (int)(e.X - TransperncyHandlePanel.Width / 2.0);
                      if (pointX <= 0) pointX = 1;
                      if (pointX + TransperncyHandlePanel.Width + 1 > TransperncyBarPanel.Width) pointX = TransperncyBarPanel.Width - TransperncyHandlePanel.Width - 1;

                      TransperncyHandlePanel.Location = new Point(pointX, TransperncyHandlePanel.Location.Y);
                      // Uses the same position-to-value formula as dragging, applied after the X
                      // has been clamped, so the stored value matches where the handle ends up.
                      mValue = (int)(mMaximumValue * (pointX / (double)(TransperncyBarPanel.Width - TransperncyHandlePanel.Width)));

                      TransValueChanged();
                  }
                  catch (Exception ex)
                  {
                      Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                  }

              }

              public void TransperncyBarPanel_Paint(object sender, PaintEventArgs e)
              {

              }
              #endregion

       }
}
