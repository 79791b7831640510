/*
 * Hosts an EditColumnsColorControl for a technical-signals properties object. The constructor
 * builds the editor from the object's visible columns and column settings, then mirrors child
 * positions for Arabic layout. SetProperties reloads the editor's column list from
 * AvailableColumnsService, and GetProperties writes the editor's settings back into the shared
 * properties object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive_Properties;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive.Services.AvailableColumns;
using System.ComponentModel;
using Common;
namespace TickerChartLive.Views.Controls.TechnicalSignals
{
	public class TechnicalSignalsColumnsColorControl : UserControl
	{
		private clsMarketScopeTechnicalSignalsProperties _properties;
		internal EditColumnsColorControl _editColumnsColorControl;
		private IContainer components;
		public TechnicalSignalsColumnsColorControl(clsMarketScopeTechnicalSignalsProperties properties)
		{
			_properties = properties;
			AutoScaleMode = AutoScaleMode.None;
			InitializeComponent();
			InitDesigner();
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			// Runs after InitDesigner so the editor is already among Controls when it is mirrored.
			UpdateLayout();
		}
		private void InitDesigner()
		{
			AvailableColumnInfo[] availableColumns = AvailableColumnsService.Instance.GetColumnsInfo(_properties.VisibleColumns);
			_editColumnsColorControl = new EditColumnsColorControl(availableColumns, _properties.ColumnsSettings);
			SuspendLayout();
			Controls.Add(_editColumnsColorControl);
			ResumeLayout(false);
			PerformLayout();
		}
		private void UpdateLayout()
		{
			if(!GlobalFlags.IsArabic)
				return;
			var enumerator = Controls.GetEnumerator();
			try
			{
				while(enumerator.MoveNext())
				{
					Control control = (Control)enumerator.Current;
					// Turns the left offset into an equal right offset, e.g. Width 756, child
					// width 700 at X 10 gives X 46.
					control.Location = new Point(Width - control.Size.Width - control.Location.X, control.Location.Y);
					// Right anchoring keeps the mirrored gap when the control is resized.
					control.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				}
			}
			finally
			{
				var disposable = enumerator as IDisposable;
				if(disposable != null)
					disposable.Dispose();
			}
		}
		public void SetProperties()
		{
			AvailableColumnInfo[] availableColumns = AvailableColumnsService.Instance.GetColumnsInfo(_properties.VisibleColumns);
			_editColumnsColorControl.SetProperties(availableColumns);
		}
		/// <summary>
		/// Call this to save edits; without it the properties object keeps its earlier
		/// ColumnsSettings.
		/// </summary>
		public void GetProperties()
		{
			_properties.ColumnsSettings = _editColumnsColorControl.ColumnsSettings;
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Name = "TechnicalSignalsColumnsColorControl";
			Size = new Size(756, 532);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
