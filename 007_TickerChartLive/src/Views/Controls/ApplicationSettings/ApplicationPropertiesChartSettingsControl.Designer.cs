using System.Windows.Forms;
using ChartControl4;
using FenvoVo.CustomControls;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.ApplicationSettings;

public partial class ApplicationPropertiesChartSettingsControl : UserControl
{
    ///<summary>Clean up any resources being used.</summary>
    protected override void Dispose( bool disposing )
    {
        if( disposing && ( components != null ) ) {
            components.Dispose();
        }
        base.Dispose( disposing );
    }

    #region Component Designer generated code

    ///<summary>Required designer variable.</summary>
    private System.ComponentModel.Container components = null ;
    private clsApplicationProperties_ChartGlobaleSettings applicationChartGlobalProperties;

    ///<summary>
    ///Required method for Designer support - do not modify
    ///the contents of this method with the code editor.
    ///</summary>
    private void InitializeComponent()
    {
        this.AutoScaleMode = AutoScaleMode.None;
        this.AutoScaleDimensions = new System.Drawing.SizeF( 6f, 13f );
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Size = new( 580, 430 );
    }
    #endregion
}
