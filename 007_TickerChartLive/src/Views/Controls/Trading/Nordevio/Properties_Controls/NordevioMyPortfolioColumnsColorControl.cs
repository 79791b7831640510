/*
 * Hosts an EditColumnsColorControl that edits per-column colour settings for the Nordevio
 * my-portfolio view, backed by the clsNordevioMyPortfolioProperties object passed to the
 * constructor. The constructor fills the editor from that object's VisibleColumns and
 * ColumnsSettings. SetProperties refreshes the column list from the current VisibleColumns, and
 * GetProperties writes the edited settings back. In Arabic the hosted editor is mirrored toward
 * the right side.
 */
#region Using Directives

using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive_Properties;

#endregion

namespace TickerChartLive.Views.Controls.Trading.Nordevio.Properties_Controls
{
    public class NordevioMyPortfolioColumnsColorControl : UserControl
    {
        /// <summary>
        /// Internal, so other code in the assembly can reach the hosted editor directly.
        /// </summary>
        internal EditColumnsColorControl _EditColumnsColorControlObject;
        /// <summary>
        /// Held by reference from the caller; GetProperties writes into it.
        /// </summary>
        private clsNordevioMyPortfolioProperties _Properties;
        private IContainer components;

        public NordevioMyPortfolioColumnsColorControl(clsNordevioMyPortfolioProperties properties)
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            _Properties = properties;
            InitializeComponent();
            InitDesigner();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            // Runs after InitDesigner so that the hosted editor exists when it is mirrored.
            UpdateLayout();
        }

        private void InitDesigner()
        {
            // Columns come from AvailableColumnsService here but from NordevioAvailableCoumns in
            // SetProperties, so the first list shown and a refreshed list can differ.
            AvailableColumnInfo[] Columns = AvailableColumnsService.Instance.GetColumnsInfo(_Properties.VisibleColumns);
            _EditColumnsColorControlObject = new EditColumnsColorControl(Columns, _Properties.ColumnsSettings);

            this.SuspendLayout();
            this.Controls.Add(_EditColumnsColorControlObject);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// In Arabic, each child's x position is mirrored against the 506 width set in
        /// InitializeComponent. Each child is also anchored top-right so it keeps to that side when
        /// resized.
        /// </summary>
        private void UpdateLayout()
        {
            if (!global::Common.GlobalFlags.IsArabic)
                return;

            foreach (Control Ctrl in this.Controls)
            {
                Ctrl.Location = new Point(this.Width - Ctrl.Width - Ctrl.Location.X, Ctrl.Location.Y);
                Ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }

        /// <summary>
        /// Reads VisibleColumns at call time, so a change made to the same properties object, for
        /// example by NordevioMyPortfolioEditSelectedColumnsControl.GetProperties, reaches the
        /// editor only after this runs.
        /// </summary>
        public void SetProperties()
        {
            AvailableColumnInfo[] Columns = NordevioAvailableCoumns.Instance.GetColumnsInfo(_Properties.VisibleColumns);
            _EditColumnsColorControlObject.SetProperties(Columns);
        }

        /// <summary>
        /// Stores the editor's ColumnsSettings into the properties object; colour edits stay in the
        /// editor until this is called.
        /// </summary>
        public void GetProperties()
        {
            _Properties.ColumnsSettings = _EditColumnsColorControlObject.ColumnsSettings;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "NordevioMyPortfolioColumnsColorControl";
            this.Size = new System.Drawing.Size(506, 532);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
