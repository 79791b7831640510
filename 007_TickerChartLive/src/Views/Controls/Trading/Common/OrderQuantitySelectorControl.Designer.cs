using System.ComponentModel;
using System.Windows.Forms;
using FenvoVo.CustomControls;

namespace TickerChartLive.Views.Controls.Trading.Common
{
    partial class OrderQuantitySelectorControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            
            Size = new System.Drawing.Size(250, 35);
            MinimumSize = Size;
        }

        #endregion

        private CustomLabel lblQuantity;
        private FenvoVo.CustomControls.NumericPlusMinusControl.NumericPlusMinusControl numericPlusMinusControl;
        private InnerButton btnCalculator;
    }
}
