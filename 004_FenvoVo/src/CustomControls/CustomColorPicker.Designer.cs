namespace FenvoVo.CustomControls
{
	partial class CustomColorPicker : System.Windows.Forms.UserControl, Common.IPainter
	{
		private System.ComponentModel.Container components = null;
		internal System.Windows.Forms.ColorDialog ColorDialog;
		private System.Drawing.Color m_BorderColor;
		private System.Drawing.Color m_DisabledBorderColor;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && (components != null))
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ColorDialog = new System.Windows.Forms.ColorDialog();
			this.Click += new System.EventHandler(this.ColorPanel_Click);
			this.SuspendLayout();
			// 
			// CustomColorPicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CustomColorPicker";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
