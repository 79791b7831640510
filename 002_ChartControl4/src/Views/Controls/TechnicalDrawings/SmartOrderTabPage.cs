/*
 * Provides a tab page for smart orders that carries only a localized title and no child controls.
 * InitializeSmartOrderTab builds it transparent, padded, docked to fill its parent and set in the
 * theme's normal font.
 */
using System.Windows.Forms;
using FenvoVo.CustomControls.CustomTabControl;
using TickerChartLib;
using ObtaRia;
using LocalizationManager = ChartControl4.FormTextLocalizer;

namespace ChartControl4.Views.Controls.TechnicalDrawings
{
    public class SmartOrderTabPage : CustomTabPage, ITechnicalDrawingsTabPage
    {
        private System.ComponentModel.IContainer components;

        public SmartOrderTabPage()
        {
            InitializeComponent();
            InitDesigner();
        }

        //Private Methods
        private void InitDesigner()
        {
            // Only the localized title is set; the page adds no controls of its own.
            TitleText = LocalizationManager.ArabizingFormText(ObtaRia.GUIText.SmartOrder, 115);
        }

        //Public Static Methods
        public static SmartOrderTabPage InitializeSmartOrderTab()
        {
            // Docked to fill its parent rather than given a fixed size, with tab index 7.
            var smartOrderPage = new SmartOrderTabPage
                {
                    BackColor = System.Drawing.Color.Transparent,
                    Dock = DockStyle.Fill,
                    Padding = new Padding(3),
                    TabIndex = 7,
                    Font = Main.CurrentTheme.NormalFont.NonResizableFont
                };
            return smartOrderPage;
        }

        //Public Methods
        public void HandleWidthChanged()
        {
        }
        #region Component Designer generated code
    	/// <summary> 
    	/// Clean up any resources being used.
    	/// </summary>
    	protected override void Dispose( bool disposing )
    	{
    		if( disposing && components != null )
    			components.Dispose();
    		
    		// Disposes the container created in InitializeComponent before the base class cleans
    		// up.
    		base.Dispose( disposing );
    	}
    	
    	void InitializeComponent()
    	{
    		this.components = new System.ComponentModel.Container();
    	}
        #endregion Windows Form Designer generated code
    }
}
