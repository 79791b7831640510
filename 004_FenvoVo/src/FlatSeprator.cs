using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenvoVo
{
	/// <summary>
	/// Empty user control; its constructor never calls InitializeComponent, so components stays
	/// null.
	/// </summary>
	public class FlatSeprator : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FlatSeprator()
		{
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // base.Dispose runs in finally so the control is released even if disposing components
            // throws.
            try
            {
                if (disposing)
                {
                    if (components != null)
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
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#endregion
	}
}
