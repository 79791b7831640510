using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using FenvoVo.CustomControls;
using Common;

namespace ChartControl4.GaldaTix.CustomControls.DesignerBasedControls
{
	/// <summary>
	/// Color swatch that opens a palette popup below itself when clicked. Setting Color raises
	/// ColorChanged each time, even if the value is the same.
	/// </summary>
	public class ChooseColorControl:UserControl,IPainter
	{
		private System.ComponentModel.Container components;
        internal ColorDialog colorDialog;	
        private EventHandler mOnColorChanged;
        private System.Drawing.Color _color;
        private ColorMenuStripItem cms=new ColorMenuStripItem();
        private ToolStripDropDown colorListPopup=new ToolStripDropDown();
		
		public event EventHandler ColorChanged
		{
			add{this.mOnColorChanged+=value;}
			remove{this.mOnColorChanged-=value;}
		}

		public Color Color
		{
			get
			{
				return _color;
			}
			set
			{
				_color = value;
                // colorDialog must already exist, so Color cannot be set before
                // InitializeComponent has run.
                colorDialog.Color = _color;
                cms.Color = value;
                if (mOnColorChanged != null)
                {
                    mOnColorChanged(this, new EventArgs());
                }
			}
		}

		public ChooseColorControl()
		{
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set Style so that it supports custom painting
			SetStyle(ControlStyles.UserPaint, true);

			// Set the double buffering flag to avoid flickering when repainting
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // ColorDialog custom colors are stored as ARGB integers; alpha is set to 0 so each
            // value holds only the RGB part.
            colorDialog.CustomColors = new[]
                                           {
                                                Color.FromArgb(0, 245, 40, 40).ToArgb(),
                                                Color.FromArgb(0, 149, 204, 40).ToArgb(),
                                                Color.FromArgb(0, 40, 204, 40).ToArgb(),
                                                Color.FromArgb(0, 40, 204, 149).ToArgb(),
                                                Color.FromArgb(0, 40, 40, 204).ToArgb(),
                                                Color.FromArgb(0, 204, 40, 40).ToArgb(),
                                                Color.FromArgb(0, 149, 40, 204).ToArgb(),
                                                Color.FromArgb(0, 204, 40, 149).ToArgb(),
                                                Color.FromArgb(0, 64, 131, 142).ToArgb(),
                                                Color.FromArgb(0, 125, 27, 139).ToArgb(),
                                                Color.FromArgb(0, 40, 149, 204).ToArgb(),
                                                Color.FromArgb(0, 204, 149, 40).ToArgb(),
                                                Color.FromArgb(0, 142, 131, 64).ToArgb()


                                            };
            cms.Padding=new Padding(0);
            cms.Margin=new Padding(0);
            cms.ColorSelected += ColorSelectedFromMenu;
            ToolStripControlHost cs=new ToolStripControlHost(cms);
            cs.Margin=new Padding(0);
            colorListPopup.Padding=new Padding(0);
            colorListPopup.Items.Add(cs);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					if(components != null)
						components.Dispose();
				}
			}
			finally
			{
				base.Dispose( disposing );
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.Click += new System.EventHandler(ColorPanel_Click);
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.SuspendLayout();
            // 
            // ChooseColorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ChooseColorControl";
            this.Size = new System.Drawing.Size(30, 30);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// This function shows the color list popup below the control
        /// </summary>
        /// <param name="sender">object that sent the event</param>
		/// <param name="e">arguments for the event</param>
		public void ColorPanel_Click( object sender, EventArgs e)
		{
            // The popup opens at the bottom-left corner of the control, in screen coordinates.
            colorListPopup.Show(PointToScreen(new Point(0,Height)));
            
		}

       private void ColorSelectedFromMenu(object sender,Color color)
       {
           
           // Going through the Color property keeps the dialog and palette in step and raises
           // ColorChanged before the popup closes.
           Color = color;
           colorListPopup.Close();
           Invalidate();
       }

        /// <summary>
        /// This function projects the Paint function to the derived instance.
        /// </summary>        
        /// <param name="e">Contains paint arguments</param>
        protected override void OnPaint(PaintEventArgs e)
        {
			Common.DrawingUtils.paintMe(this, e);
        }
		
		/// <summary>
        /// This function provides paint logic for the control. paints the color indicators
        /// </summary>
        /// <param name="e">Paint event arguments</param>
		public void DoPaintMe(PaintEventArgs e)
		{
            // A one-pixel inset keeps the rounded border from being clipped at the control's
            // edges.
            var rectf = new RectangleF(1, 1, Width - 2, Height - 2);
            
       //   Rounded rectangle painting
            using (var gp = DrawingUtils.RoundedRectangle(Rectangle.Round(rectf), 3))
            {
                using (var freedrawpen = new Pen(ObtaRia.Main.CurrentTheme.Chart_Properties_Window_Border_Color))
                {
                    e.Graphics.DrawPath(freedrawpen, gp);
                }
            }

          // Instead of using circle we will use square
            rectf.Inflate(-4, -4);

            // The fill uses alpha 200 over the color, so it shows slightly see-through, while the
            // outline uses the solid color.
            using (var br = new SolidBrush(Color.FromArgb(200, Color)))
            {
                e.Graphics.FillRectangle(br, rectf.X, rectf.Y, rectf.Width, rectf.Height);
            }

            using (var pen = new Pen(Color))
            {
                e.Graphics.DrawRectangle(pen, rectf.X, rectf.Y, rectf.Width, rectf.Height);
            }
		}

	}
}
