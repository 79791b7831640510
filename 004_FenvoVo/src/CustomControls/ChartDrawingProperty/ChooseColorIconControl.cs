/*
 * Shows a small picture beside a colour swatch and lets the user pick a new colour from a
 * drop-down panel. Clicking the control opens a ToolStripDropDown that hosts a ColorMenuStripItem
 * just below it. When that item raises ColorSelected, the Color property is set and the drop-down
 * closes. Setting Color updates the ColorDialog and the menu item, repaints, and raises
 * ColorChanged. Mouse enter and leave switch a hover flag that chooses between Image and
 * MouseOverImage, and OnPaint passes the drawing to DrawingUtils.paintMe, with DoPaintMe as the
 * IPainter drawing routine.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ObtaRia;
using Common;

namespace FenvoVo.CustomControls.ChartDrawingProperty
{
       public class ChooseColorIconControl : UserControl, Common.IPainter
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

              /// <summary>
              /// The constructor fills this dialog's custom colour slots, and the Color setter
              /// keeps its Color in step.
              /// </summary>
              internal System.Windows.Forms.ColorDialog ColorDialog;
              /// <summary>
              /// Wires the control's own Click to open the drop-down and sets the default 52x30
              /// size that the paint layout is measured against.
              /// </summary>
              private void InitializeComponent()
              {
                  this.components = new System.ComponentModel.Container();

                  this.Click += new System.EventHandler(this.ColorPanel_Click);
                  this.ColorDialog = new System.Windows.Forms.ColorDialog();
                  this.SuspendLayout();

                  this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                  this.Name = "ColorChooserPanel";
                  this.Size = new System.Drawing.Size(52, 30);
                  this.ResumeLayout(false);

              }
              #endregion

              #region ----------  Members  ----------
              /// <summary>
              /// Set while the pointer is over the control; DoPaintMe uses it to choose
              /// MouseOverImage over Image.
              /// </summary>
              private bool mIsMouseOver;
              private Color _color;
              private Image cImage;
              private Image mImage;
              private ColorMenuStripItem mMenuStripItem;
              private ToolStripDropDown mDropDown;
              #endregion

              #region ----------  Public Events  ----------

              public event EventHandler ColorChanged;
              #endregion

              #region ----------  Properties  ----------
              public Color Color
              {
                  get { return _color; }
                  // The setter dereferences ColorDialog and mMenuStripItem, so it only works once
                  // the constructor has created both. It raises ColorChanged on every assignment,
                  // even when the colour is unchanged.
                  set {
                      this._color = value;
                      this.ColorDialog.Color = _color;
                      mMenuStripItem.Color = value;

                      Invalidate();
                      if (ColorChanged != null)
                      {
                          ColorChanged(this, new EventArgs());
                      }
                  }
              }

              public Image Image
              {
                  get { return cImage; }
                  set { cImage = value; }
              }

              public Image MouseOverImage
              {
                  get { return mImage; }
                  set { mImage = value; }
              }

              public ToolStripDropDown DropDown
              {
                  get { return mDropDown; }
              }

              #endregion

              #region ----------  Constructors  ----------

              public ChooseColorIconControl()
              {
                  Common.KeyCheckUtils.PermissionCheckingUtils.EstimatePermmison();
                  mMenuStripItem = new ColorMenuStripItem();
                  mDropDown = new ToolStripDropDown();

                  this.InitializeComponent();
                  mMenuStripItem.Padding = new Padding(0);
                  mMenuStripItem.Margin = new Padding(0);
                  // Thirteen preset colours, each built with alpha 0, are converted to ints for
                  // the dialog's custom colour slots.
                  ColorDialog.CustomColors = new int[] {
                            Color.FromArgb(0, 245, 40, 40).ToArgb(),
                            Color.FromArgb(0, 149, 204, 40).ToArgb(),
                            Color.FromArgb(0, 40, 204, 40).ToArgb(),
                            Color.FromArgb(0, 40, 204, 149).ToArgb(),
                            Color.FromArgb(0, 40, 40, 204).ToArgb(),
                            Color.FromArgb(0, 204, 40, 40).ToArgb(),
                            Color.FromArgb(0, 149, 40, 204).ToArgb(),
                            Color.FromArgb(0, 204, 40, 149).ToArgb(),
                            Color.FromArgb(0, 64 , 131, 142).ToArgb(),
                            Color.FromArgb(0, 125, 27 , 139).ToArgb(),
                            Color.FromArgb(0, 40 , 149, 204).ToArgb(),
                            Color.FromArgb(0, 204, 149, 40).ToArgb(),
                            Color.FromArgb(0, 142, 131, 64).ToArgb(),
                        };
                  mMenuStripItem.ColorSelected += new ColorMenuStripItem.ColorSelectedEventHandler(this.ColorSelectedFromMenu);

                  // A ToolStripDropDown only holds ToolStripItems, so the colour control is
                  // wrapped in a host. AutoSize is turned off and margins and padding are set to
                  // zero so the drop-down fits tightly around the item.
                  ToolStripControlHost colorMenuHost = new ToolStripControlHost(mMenuStripItem);
                  colorMenuHost.AutoSize = false;
                  colorMenuHost.Margin = Padding.Empty;
                  colorMenuHost.Padding = Padding.Empty;

                  mDropDown.Margin = Padding.Empty;
                  mDropDown.Padding = Padding.Empty;
                  mDropDown.Items.Add(colorMenuHost);

                  // Double buffering stops the hover repaints from flickering.
                  this.DoubleBuffered = true;

              }

              public void ColorPanel_Click(object sender, System.EventArgs e)
              {

                  // Converts the control's bottom-left corner to screen coordinates so the
                  // drop-down opens directly under it.
                  mDropDown.Show(this.PointToScreen(new Point(0, this.Height)));
              }

              private void ColorSelectedFromMenu(object sender, Color color)
              {
                  // Assigning through the property updates the dialog, the menu item, the repaint
                  // and ColorChanged before the drop-down is closed.
                  Color = color;
                  mDropDown.Close();
              }
              #endregion

              #region ----------  IPainter Implementation  ----------

              protected override void OnMouseEnter(EventArgs e)
              {
                  base.OnMouseEnter(e);
                  mIsMouseOver = true;
                  Invalidate();
              }

              protected override void OnMouseLeave(EventArgs e)
              {
                  base.OnMouseLeave(e);
                  mIsMouseOver = false;
                  Invalidate();
              }

              protected override void OnPaint(PaintEventArgs e)
              {
                  DrawingUtils.paintMe(this, e);
              }

              public void DoPaintMe(PaintEventArgs e)
              {
                  // Runs the base paint first, which raises any Paint handlers, before the picture
                  // and swatch are drawn.
                  base.OnPaint(e);
                  Image tempimage = null;
                  if (mIsMouseOver && MouseOverImage != null)
                  {
                      tempimage = MouseOverImage;
                  }
                  else
                  {
                      tempimage = Image;
                  }

                  Rectangle imageRec = new Rectangle();
                  // The picture is centred in the left half of the control. At 52x30 with a 16x16
                  // picture, the half is 26 wide, the side is min(16, 24) = 16, and the picture
                  // lands at (5, 7).
                  float IconAreaWidth = (this.Width * .5f);
                  if (tempimage != null)
                  {
                      float cimageOldSize = Math.Min(Math.Min(tempimage.Height, tempimage.Width), (int)(IconAreaWidth - 2));
                      imageRec = new Rectangle((int)(IconAreaWidth / 2 - cimageOldSize / 2), (int)(this.Height / 2 - cimageOldSize / 2), (int)cimageOldSize, (int)cimageOldSize);
                      // The picture is drawn at its own size and clipped to imageRec, so a picture
                      // larger than the square is cropped rather than scaled.
                      e.Graphics.DrawImageUnscaledAndClipped(tempimage, imageRec);
                  }

                  // The 16x16 swatch outline starts 3 px right of the picture, which is x = 24 in
                  // the example above. With no picture, imageRec is empty and the swatch starts at
                  // x = 3.
                  Rectangle rect = new Rectangle(imageRec.X + imageRec.Width + 3, this.Height / 2 - 8, 16, 16);
                  using (GraphicsPath path = DrawingUtils.RoundedRectangle(Rectangle.Round(rect), 3, 0))
{
                    using (Pen pen = new Pen(ObtaRia.Main.CurrentTheme.Chart_Properties_Window_Border_Color))
{
                                   e.Graphics.DrawPath(pen, path);
}
}

                  // Shrinks the swatch to an 8x8 inner square. It is filled with the colour at
                  // alpha 200 and then outlined in the full colour.
                  rect.Inflate(-4, -4);
                  using (SolidBrush brush = new SolidBrush(Color.FromArgb(200, Color)))
{
                                e.Graphics.FillRectangle(brush, rect);
}

                  using (Pen pen = new Pen(Color))
{
                                e.Graphics.DrawRectangle(pen, rect);
}
              }
              #endregion

       }
}
