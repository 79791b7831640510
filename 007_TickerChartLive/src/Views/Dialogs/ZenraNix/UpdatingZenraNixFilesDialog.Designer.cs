using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualBasic.CompilerServices;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;

namespace TickerChartLive.Views.Dialogs.ZenraNix;

[DesignerGenerated]
public partial class UpdatingZenraNixFilesDialog : CustomDialogBox
{
    private Container components;

    internal CustomLabel lblPercentage;

    internal CustomButton btnCancel;

    internal CustomProgressBar prgUploadProgress;

    internal CustomButton btnOk;

    [DebuggerNonUserCode]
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

    [DebuggerStepThrough]
    private void InitializeComponent()
    {
        base.SuspendLayout();
        base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
        base.Load += frm_MarketWatchTitle_Load;
        base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        base.ClientSize = new global::System.Drawing.Size(605, 196);
        MaximumSize = new global::System.Drawing.Size(1920, 1080);
        Name = "frm_MarketWatchTitle";
        Text = "Connecting…";
        base.ResumeLayout(performLayout: false);
    }
}
