/*
 * Hosts an EditColumnsControl for choosing which columns the Nordevio my-orders view shows, backed
 * by the clsNordevioMyOrdersProperties object passed to the constructor. The constructor only
 * creates the editor. ReloadProperties then fills it with the saved VisibleColumns and every
 * available my-orders column, and GetProperties writes the chosen columns back into
 * VisibleColumns.
 */
#region Using Directives

using System.ComponentModel;
using System.Windows.Forms;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive_Properties;

#endregion

namespace TickerChartLive.Views.Controls.Trading.Nordevio.Properties_Controls
{
    public class NordevioMyOrdersEditSelectedColumnsControl : UserControl
    {
        internal EditColumnsControl _EditColumnsControlObject;
        /// <summary>
        /// Held by reference from the caller; GetProperties overwrites its VisibleColumns.
        /// </summary>
        private clsNordevioMyOrdersProperties _Properties;
        private IContainer components;

        public NordevioMyOrdersEditSelectedColumnsControl(clsNordevioMyOrdersProperties properties)
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            _Properties = properties;
            InitializeComponent();
            // Only creates the editor; its columns are loaded later by ReloadProperties.
            InitDesigner();

            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        private void InitDesigner()
        {
            _EditColumnsControlObject = new EditColumnsControl(false);

            this.SuspendLayout();
            this.Controls.Add(_EditColumnsControlObject);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void ReloadProperties()
        {
            // Offers every column owned by NordevioMyOrders with no category filter.
            AvailableColumnInfo[] AvailableColumns = NordevioAvailableCoumns.Instance.GetAllColumnsInfo(ColumnOwner.NordevioMyOrders, AvailableColumnCategory.None);

            // Passes the saved visible columns together with the full available list, so the
            // editor can show both what is chosen and what can still be added.
            _EditColumnsControlObject.ReloadProperties(_Properties.VisibleColumns, AvailableColumns);
        }

        /// <summary>
        /// Replaces VisibleColumns with the editor's current choice; until this is called, column
        /// changes stay in the editor.
        /// </summary>
        public void GetProperties()
        {
            _Properties.VisibleColumns = _EditColumnsControlObject.GetVisibleColumns();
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
            this.SuspendLayout();
            this.components = new System.ComponentModel.Container();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "NordevioMyOrdersEditSelectedColumnsControl";
            this.Size = new System.Drawing.Size(562, 532);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
