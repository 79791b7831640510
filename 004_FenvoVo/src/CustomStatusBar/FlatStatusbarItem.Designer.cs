namespace FenvoVo.CustomStatusBar
{
    partial class FlatStatusbarItem
    {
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

        #region Windows Form Designer generated code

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
