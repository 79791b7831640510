using System.ComponentModel;
using System.Windows.Forms;

namespace TickerChartLive.Views.Controls.Trading.Common
{
    partial class OrderCheckablePriceSelectorControl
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
            SuspendLayout();
            // 
            // OrderCheckablePriceSelectorControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "TrailingControl";
            Size = new System.Drawing.Size(250, 35);
            MinimumSize = this.Size;
            ResumeLayout(false);

        }

        #endregion
    }
}
