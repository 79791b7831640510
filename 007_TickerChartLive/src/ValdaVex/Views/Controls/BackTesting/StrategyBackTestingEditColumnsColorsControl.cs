/*
 * A UserControl that wraps an EditColumnsColorControl for editing the colours of a set of visible
 * grid columns. The constructor keeps the column names and colour sets, resolves the names to
 * AvailableColumnInfo entries through AvailableColumnsService, and builds the editor from those
 * entries and the current colours. SetProperties rebuilds the editor's column list from a new set
 * of names. GetProperties takes the editor's colour object back into _columnsColors. CurrentColumn
 * is a write-only pass-through to the editor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.BackTesting
{
    public class StrategyBackTestingEditColumnsColorsControl : UserControl
    {

        internal string[] _visibleColumns;
        /// <summary>
        /// Colours handed to the editor at construction and replaced by the editor's object in
        /// GetProperties.
        /// </summary>
        internal clsMarketWatchColumnsColors _columnsColors;
        internal clsMarketWatchColumnsColors _defaultColumnsColors;
        internal EditColumnsColorControl EditColumnsColorPropertiesControl;
        private IContainer components;

        /// <summary>
        /// Write-only: the value goes straight to the editor, which the constructor always creates.
        /// </summary>
        public string CurrentColumn
        {
            set
            {
                EditColumnsColorPropertiesControl.CurrentColumn = value;
            }
        }

        #region Constructor

        public StrategyBackTestingEditColumnsColorsControl(string[] visibleColumns, clsMarketWatchColumnsColors columnsColors, clsMarketWatchColumnsColors defaultColumnsColors)
        {
            // These fields must be set before InitDesigner, because it reads _visibleColumns and
            // _columnsColors.
            _visibleColumns = visibleColumns;
            _columnsColors = columnsColors;
            _defaultColumnsColors = defaultColumnsColors;

            AutoScaleMode = AutoScaleMode.None;

            InitializeComponent();
            InitDesigner();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            UpdateLayout();

        }

        #endregion

        #region Methods

        private void InitDesigner()
        {
            // Column names are turned into column info entries before the editor is built.
            AvailableColumnInfo[] availableColumnsInfo = AvailableColumnsService.Instance.GetColumnsInfo(_visibleColumns);
            EditColumnsColorPropertiesControl = new EditColumnsColorControl(availableColumnsInfo, _columnsColors);

            SuspendLayout();

            Controls.Add(EditColumnsColorPropertiesControl);

            ResumeLayout(false);
            PerformLayout();
        }

        private void UpdateLayout()
        {

            // Only Arabic layouts are changed; otherwise designer positions stay as they are.
            if (!Common.GlobalFlags.IsArabic)
                return;

            foreach (Control control in Controls)
            {
                // Each child's X is mirrored against the control's width, and the child is
                // anchored right so it keeps that place when resized.
                control.Location = new Point(Width - control.Size.Width - control.Location.X, control.Location.Y);
                control.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }

        /// <summary>
        /// Only the column list is refreshed here; the colours stay whatever the editor already
        /// holds.
        /// </summary>
        public void SetProperties(string[] visibleColumns)
        {
            AvailableColumnInfo[] availableColumnsInfo = AvailableColumnsService.Instance.GetColumnsInfo(visibleColumns);
            EditColumnsColorPropertiesControl.SetProperties(availableColumnsInfo);
        }

        public void GetProperties()
        {
            // Takes the editor's colour object by reference, so later changes made through the
            // editor show up here as well.
            _columnsColors = EditColumnsColorPropertiesControl._columnsColors;
        }

        #endregion

        /// <summary>
        /// Disposes the designer container when disposing, then defers to UserControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.SuspendLayout();

            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AccountsEditColumnColorPropertiesControl";
            this.Size = new System.Drawing.Size(562, 532);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }

}
