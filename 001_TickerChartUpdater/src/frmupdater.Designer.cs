using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace TickerChartUpdater
{
    [DesignerGenerated()]
    public partial class frmUpdater : Form
    {
        public static string m_NewUpdatesFolderPath = Application.StartupPath + Path.DirectorySeparatorChar + "newupdates";
        public static string m_OldUpdatesFolderPath = Application.StartupPath + Path.DirectorySeparatorChar + "oldupdates";
        public static string m_WorkingDllsFolderPath = Application.StartupPath + Path.DirectorySeparatorChar + "workingdlls";
        public static string m_ActionsFilePath = m_NewUpdatesFolderPath + Path.DirectorySeparatorChar + "actionsFile.txt";
        public static string m_HashFilePath = Application.StartupPath + Path.DirectorySeparatorChar + "HashFiles.txt";
        private System.ComponentModel.IContainer components;
        private System.Threading.Mutex applicationMutex;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // frmUpdater
            // 
            AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(284, 262);
            Name = "frmUpdater";
            Opacity = 0.0d;
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Form1";
            ResumeLayout(false);
        }
    }
}
