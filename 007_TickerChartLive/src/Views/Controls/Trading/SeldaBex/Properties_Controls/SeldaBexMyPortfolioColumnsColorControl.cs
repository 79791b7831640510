/*
 * Hosts one EditColumnsColorControl that edits per-column colour settings for the SeldaBex
 * portfolio list, using the properties object passed to the constructor. The constructor builds
 * the editor from column info looked up in AvailableColumnsService for the properties'
 * VisibleColumns, together with the current ColumnsSettings. SetProperties refreshes the editor
 * with column info from SeldaBexAvailableColumns for the same VisibleColumns, and GetProperties
 * copies the editor's ColumnsSettings back into the properties. When the Arabic flag is set, the
 * constructor mirrors the child's position horizontally and anchors it to the right.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Trading.SeldaBex;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Trading.SeldaBex.Properties_Controls
{
    public class SeldaBexMyPortfolioColumnsColorControl : UserControl
    {
        /// <summary>
        /// Settings object shared with the caller; GetProperties overwrites its ColumnsSettings.
        /// </summary>
        clsSeldaBexMyPortfolioProperties _properties;

        internal EditColumnsColorControl editColumnsColorControl;

        public SeldaBexMyPortfolioColumnsColorControl(clsSeldaBexMyPortfolioProperties properties)
        {
            _properties = properties;

            AutoScaleMode = AutoScaleMode.None;

            InitializeComponent();
            InitDesigner();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            #region RTL
            // Must run after InitDesigner, because it repositions existing children and would find
            // none before the editor is added.
            UpdateLayout();
            #endregion //RTL
        }

        void InitDesigner()
        {
            var availableColumns = AvailableColumnsService.Instance.GetColumnsInfo(_properties.VisibleColumns);
            // The editor receives the existing ColumnsSettings at construction, so the colours it
            // shows start from the saved state.
            editColumnsColorControl = new EditColumnsColorControl(availableColumns, _properties.ColumnsSettings);

            SuspendLayout();
            Controls.Add(editColumnsColorControl);
            ResumeLayout(false);
            PerformLayout();
        }

        #region RTL
        /// <summary>
        /// Does nothing unless the Arabic flag is set. Otherwise each child's X becomes Width minus
        /// child width minus old X. For example, at width 506 a child at X 10 that is 400 wide
        /// moves to X 96, keeping a 10-pixel gap from the right edge. The result depends on Width
        /// at that moment, which is 506 from InitializeComponent.
        /// </summary>
        void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            IEnumerator enumerator = Controls.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Control current = (Control)enumerator.Current;
                    current.Location = new System.Drawing.Point(this.Width - current.Size.Width - current.Location.X, current.Location.Y);
                    // Anchoring to the right keeps the mirrored gap on the right edge when the
                    // control is later resized.
                    current.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                }
            }
            finally
            {
                // Disposes the enumerator if it supports IDisposable, as a foreach loop would.
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
        }
        #endregion //RTL

        #region NEW
        public void SetProperties()
        {
            // Uses SeldaBexAvailableColumns here, while the constructor uses
            // AvailableColumnsService, for the same VisibleColumns.
            var availableColumns = SeldaBexAvailableColumns.Instance.GetColumnsInfo(_properties.VisibleColumns);
            editColumnsColorControl.SetProperties(availableColumns);
        }

        public void GetProperties()
        {
            // Copies the editor's settings reference into the properties, replacing what was
            // there.
            _properties.ColumnsSettings = editColumnsColorControl.ColumnsSettings;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        System.ComponentModel.Container components = null;

        void InitializeComponent()
        {
            SuspendLayout();
            // 
            // SeldaBexMyPortfolioColumnsColorControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "SeldaBexMyPortfolioColumnsColorControl";
            Size = new System.Drawing.Size(506, 532);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
