namespace TickerChartLive.Views.Controls.ToolsToolBar
{
    partial class ToolbarToolsControl_CategoryBase
    {
        private System.ComponentModel.IContainer components = null;

        public int DefaultHeight { get; protected set; }
        public string Tag
        {
            get => tagValue;
            private set => tagValue = value;
        }
        public System.Windows.Forms.DockStyle ParentDockStyle
        {
            get => parentDockStyleValue;
            private set => parentDockStyleValue = value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
