namespace TickerChartLive.Views.Dialogs.MarketScope
{
    partial class MarketScopePropertiesDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        internal FenvoVo.CustomControls.ComboBox.CustomComboBox cmboApplyPropertiesTo;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnOK;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnCancel;
        internal FenvoVo.CustomControls.CustomGroupBox grpSettingsContainer;
        internal FenvoVo.CustomControls.CustomListBox lstSettings;

        /// <summary>
        /// Dispose components.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MarketScopePropertiesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.MinimizeBox = false;
            this.Name = "MarketScopePropertiesDialog";
            this.ShowIcon = false;
            this.Text = "PropertyDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
