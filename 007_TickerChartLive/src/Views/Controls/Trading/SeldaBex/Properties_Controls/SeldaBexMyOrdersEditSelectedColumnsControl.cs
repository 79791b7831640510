/*
 * Hosts one EditColumnsControl in which the user picks the visible columns of the SeldaBex orders
 * list, working on the properties object passed to the constructor. ReloadProperties fills the
 * editor with the properties' current VisibleColumns and every available column for the
 * SeldaBexMyOrders owner. GetProperties writes the editor's chosen columns back into that same
 * object's VisibleColumns. No other state is shared.
 */
using System.Windows.Forms;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Trading.SeldaBex;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Trading.SeldaBex.Properties_Controls
{
    public class SeldaBexMyOrdersEditSelectedColumnsControl : UserControl
    {
        /// <summary>
        /// Settings object read by ReloadProperties and written by GetProperties; it is held, not
        /// cloned, so the caller sees changes made by GetProperties.
        /// </summary>
        clsSeldaBexMyOrdersProperties _properties;

        internal EditColumnsControl editColumnsControl;

        public SeldaBexMyOrdersEditSelectedColumnsControl(clsSeldaBexMyOrdersProperties properties)
        {
            _properties = properties;

            // InitializeComponent then sets AutoScaleMode to Font, so Font is the mode in effect
            // once the constructor finishes.
            AutoScaleMode = AutoScaleMode.None;

            InitializeComponent();
            // Runs after InitializeComponent so the editor is added to a control that already has
            // its designer size of 562×532.
            InitDesigner();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
        }

        void InitDesigner()
        {
            editColumnsControl = new EditColumnsControl(false);

            SuspendLayout();
            Controls.Add(editColumnsControl);
            ResumeLayout(false);
            PerformLayout();
        }

        #region NEW
        public void ReloadProperties()
        {
            // Columns are requested with AvailableColumnCategory.None, so the editor is offered
            // the full list for this owner rather than one category.
            var availableColumns = SeldaBexAvailableColumns.Instance.GetAllColumnsInfo(ColumnOwner.SeldaBexMyOrders, AvailableColumnCategory.None);
            editColumnsControl.ReloadProperties(_properties.VisibleColumns, availableColumns);
        }

        public void GetProperties()
        {
            // Replaces VisibleColumns outright with the editor's current selection.
            _properties.VisibleColumns = editColumnsControl.GetVisibleColumns();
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
            // SeldaBexMyOrdersEditSelectedColumnsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "SeldaBexMyOrdersEditSelectedColumnsControl";
            Size = new System.Drawing.Size(562, 532);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
