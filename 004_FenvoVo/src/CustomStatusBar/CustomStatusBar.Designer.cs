using System.Windows.Forms;
using ObtaRia;
using Common;

namespace FenvoVo.CustomStatusBar
{
    partial class CustomStatusBar
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                    if (components != null)
                        components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()   	
        {
            this.components = new System.ComponentModel.Container();
        }
	

    }
}
