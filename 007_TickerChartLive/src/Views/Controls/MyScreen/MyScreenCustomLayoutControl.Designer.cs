using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.MyScreen
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class MyScreenCustomLayoutControl : UserControl
    {
        // Required by the Windows Form Designer
        private Container components;

        private clsMyScreenProperties Properties;
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerNonUserCode()]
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

        internal InnerButton_HoverImage btnScreen1;
        internal InnerButton_HoverImage btnScreen2;
        internal InnerButton_HoverImage btnScreen3;
        internal InnerButton_HoverImage btnScreen5;
        internal InnerButton_HoverImage btnScreen4;
        internal InnerButton_HoverImage btnScreen6;
        internal CustomLabel lblLayout;
        internal CustomComboBox cbxPan1;
        internal CustomComboBox cmbSection2Pan2;
        internal CustomComboBox cmbSection3Pan3;
        internal CustomComboBox cmbSection4Pan4;
        internal CustomLabel lblSelectScreen;
        internal PictureBox pictureBox1;
        internal PictureBox pictureBox2;
        internal PictureBox pictureBox3;
        internal PictureBox pictureBox4;
        internal CustomHelpButton lblHelp;

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MyScreenCustomLayoutControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MyScreenCustomLayoutControl";
            this.Size = new System.Drawing.Size(506, 532);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
