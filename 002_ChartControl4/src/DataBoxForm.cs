/*
 * Shows a chart's price bars in a borderless pop-up grid, newest first, with columns for date,
 * close, high, low, open and volume. Setting ChartControl calls RefreshData, which reads the
 * arrays from the chart's data provider and rebuilds every row. A user close is cancelled and
 * turned into a DataBoxScreenHide event, so the form is reused rather than destroyed. The context
 * menu's Copy To Excel item passes the grid to CopyDataRequested subscribers, and header clicks
 * flip the column sort order that the custom sort handler then compares as date-times.
 */
using LanguageHelper = ChartControl4.FormTextLocalizer;
using CustomGridControl = FenvoVo.CustomControls.CustomGridControl;
namespace ChartControl4
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using EvteRio.Windows.iGridLib;
	using FenvoVo;
	using FenvoVo.CustomControls;
	using CustomGridControl = FenvoVo.CustomControls.CustomGridControl;
	using FenvoVo.Menu;
	using FenvoVo.Menu.ContextMenu;
	using TickerChartLib.TickerForm;
	using ObtaRia;
	using System.Windows.Forms;
	using Common;
	using EvteRio.Windows.iGridLib.ControlPaint;
    using EvteRio.Windows.iGridLib.Collections;

	public class DataBoxForm : CustomForm
	{
		public delegate void DataBoxCopyDataRequested(CustomGridControl.CustomGrid grid);

		public delegate void DataBoxScreenHideEventHandler(object sender, System.EventArgs e);

		/// <summary>
		/// Backing delegate for CopyDataRequested. CopyToExcel reads and invokes it directly.
		/// </summary>
		private DataBoxForm.DataBoxCopyDataRequested DataBoxCopyDataRequestedEvent;

		public event DataBoxForm.DataBoxCopyDataRequested CopyDataRequested
		{
			// Lock-free subscribe: it combines the handler with a snapshot of the field and swaps
			// it in only if the field still holds that snapshot. If another thread changed it in
			// between, CompareExchange returns the newer value and the loop retries with it.
			add
			{
				DataBoxForm.DataBoxCopyDataRequested dataBoxCopyDataRequested = this.DataBoxCopyDataRequestedEvent;
				DataBoxForm.DataBoxCopyDataRequested dataBoxCopyDataRequested2;
				do
				{
					dataBoxCopyDataRequested2 = dataBoxCopyDataRequested;
					DataBoxForm.DataBoxCopyDataRequested value2 = (DataBoxForm.DataBoxCopyDataRequested)System.Delegate.Combine(dataBoxCopyDataRequested2, value);
					dataBoxCopyDataRequested = System.Threading.Interlocked.CompareExchange<DataBoxForm.DataBoxCopyDataRequested>(ref this.DataBoxCopyDataRequestedEvent, value2, dataBoxCopyDataRequested2);
				}
				while (dataBoxCopyDataRequested != dataBoxCopyDataRequested2);
			}
			// Same compare-and-retry loop as add, using Delegate.Remove. Removing a handler that
			// was never added leaves the list as it was.
			remove
			{
				DataBoxForm.DataBoxCopyDataRequested dataBoxCopyDataRequested = this.DataBoxCopyDataRequestedEvent;
				DataBoxForm.DataBoxCopyDataRequested dataBoxCopyDataRequested2;
				do
				{
					dataBoxCopyDataRequested2 = dataBoxCopyDataRequested;
					DataBoxForm.DataBoxCopyDataRequested value2 = (DataBoxForm.DataBoxCopyDataRequested)System.Delegate.Remove(dataBoxCopyDataRequested2, value);
					dataBoxCopyDataRequested = System.Threading.Interlocked.CompareExchange<DataBoxForm.DataBoxCopyDataRequested>(ref this.DataBoxCopyDataRequestedEvent, value2, dataBoxCopyDataRequested2);
				}
				while (dataBoxCopyDataRequested != dataBoxCopyDataRequested2);
			}
		}

		private System.ComponentModel.Container components;

		internal iGCellStyle BlueStyle;

		internal iGColHdrStyle BlueHdrStyle;

		internal iGCellStyle ReadOnlyStyle;

		internal iGCellStyle iGCellStyle2;

		internal iGColHdrStyle iGColHdrStyle2;

		internal iGCellStyle iGCellStyle3;

		internal iGColHdrStyle iGColHdrStyle3;

		internal iGCellStyle iGCellStyle4;

		internal iGColHdrStyle iGColHdrStyle4;

		internal iGCellStyle iGCellStyle5;

		internal iGColHdrStyle iGColHdrStyle5;

		internal iGCellStyle iGCellStyle6;

		internal iGColHdrStyle iGColHdrStyle6;

		internal iGCellStyle GrayStyle;

		internal iGColHdrStyle GrayHdrStyle;

		internal CustomGridControl.CustomGrid iGrid1;

		internal iGCellStyle iGrid1DefaultCellStyle;

		internal iGColHdrStyle iGrid1DefaultColHdrStyle;

		internal iGCellStyle iGrid1RowTextColCellStyle;

		/// <summary>
		/// Backing delegate for DataBoxScreenHide. frm_DataBox_FormClosing raises it in place of
		/// closing the form.
		/// </summary>
		private DataBoxForm.DataBoxScreenHideEventHandler DataBoxScreenHideEvent;

		public event DataBoxForm.DataBoxScreenHideEventHandler DataBoxScreenHide
		{
			add
			{
				this.DataBoxScreenHideEvent = (DataBoxForm.DataBoxScreenHideEventHandler)System.Delegate.Combine(this.DataBoxScreenHideEvent, value);
			}
			remove
			{
				this.DataBoxScreenHideEvent = (DataBoxForm.DataBoxScreenHideEventHandler)System.Delegate.Remove(this.DataBoxScreenHideEvent, value);
			}
		}

		private ChartWinControl _ChartControl;

		private InternalFlatContextMenu FlatContextMenuStrip;

		private FlatContextMenuSubItem ContextmenuCopyToExcel;

		private FlatContextMenuSubItem ContextmenuClose;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The constructor runs this first and then overrides several of these settings. The row
		/// header is hidden, selection becomes single-row, and the form is resized to 610 by 500
		/// with no border. FormClosing is hooked here, so the close-cancelling handler is active
		/// from construction.
		/// </summary>
		private void InitializeComponent()
		{
			this.iGCellStyle2 = new iGCellStyle(true);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_DataBox_FormClosing);
			this.iGColHdrStyle2 = new iGColHdrStyle(true);
			this.iGCellStyle3 = new iGCellStyle(true);
			this.iGColHdrStyle3 = new iGColHdrStyle(true);
			this.iGCellStyle4 = new iGCellStyle(true);
			this.iGColHdrStyle4 = new iGColHdrStyle(true);
			this.iGCellStyle5 = new iGCellStyle(true);
			this.iGColHdrStyle5 = new iGColHdrStyle(true);
			this.iGCellStyle6 = new iGCellStyle(true);
			this.iGColHdrStyle6 = new iGColHdrStyle(true);
			this.GrayStyle = new iGCellStyle(true);
			this.GrayHdrStyle = new iGColHdrStyle(true);
			this.BlueStyle = new iGCellStyle(true);
			this.BlueHdrStyle = new iGColHdrStyle(true);
			this.ReadOnlyStyle = new iGCellStyle(true);
			this.iGrid1 = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
			this.iGrid1.ColHdrMouseUp += new iGColHdrMouseUpEventHandler(this.IGrid1_ColHdrMouseUp);
			this.iGrid1.CustomSort += new iGCustomSortEventHandler(this.IGrid1_CustomSort);
			this.iGrid1DefaultCellStyle = new iGCellStyle(true);
			this.iGrid1DefaultColHdrStyle = new iGColHdrStyle(true);
			this.iGrid1RowTextColCellStyle = new iGCellStyle(true);
			((System.ComponentModel.ISupportInitialize)(this.iGrid1)).BeginInit();
			base.SuspendLayout();
			this.iGCellStyle2.ReadOnly = iGBool.False;
			this.iGrid1.DefaultCol.CellStyle = this.iGrid1DefaultCellStyle;
			this.iGrid1.DefaultCol.ColHdrStyle = this.iGrid1DefaultColHdrStyle;
			this.iGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.iGrid1.GridLines.ExtendMode = iGGridLinesMode.None;
			this.iGrid1.Header.Appearance = iGControlPaintAppearance.StyleFlat;
			this.iGrid1.Header.DrawSystem = false;
			this.iGrid1.Header.Height = 15;
			this.iGrid1.HotTracking = false;
			this.iGrid1.LayoutObject.Flags = (((EvteRio.Windows.iGridLib.iGLayoutFlags.AllowCellsLayout | EvteRio.Windows.iGridLib.iGLayoutFlags.AllowColsLayout) 
            | EvteRio.Windows.iGridLib.iGLayoutFlags.AllowRowsLayout) 
            | EvteRio.Windows.iGridLib.iGLayoutFlags.AllowColHdrsLayout);
			this.iGrid1.Location = new System.Drawing.Point(5, 33);
			this.iGrid1.Name = "DataBoxgrid";
			this.iGrid1.PageCapacity = 300;
			this.iGrid1.RowHeader.Appearance = iGControlPaintAppearance.StyleFlat;
			this.iGrid1.RowHeader.DrawSystem = false;
			this.iGrid1.RowHeader.Visible = true;
			this.iGrid1.RowHeader.Width = 37;
			this.iGrid1.RowTextCol.CellStyle = this.iGrid1RowTextColCellStyle;
			this.iGrid1.ScrollBarSettings.Appearance = iGControlPaintAppearance.StyleFlat;
			this.iGrid1.ScrollBarSettings.UseXPStyles = false;
			this.iGrid1.SelectionMode = iGSelectionMode.MultiExtended;
			this.iGrid1.ShowHorizontalGridlines = true;
			this.iGrid1.ShowVerticalGridlines = true;
			this.iGrid1.SingleClickEdit = true;
			this.iGrid1.Size = new System.Drawing.Size(630, 252);
			this.iGrid1.TabIndex = 4;
			this.iGrid1.TreeCol = null;
			this.iGrid1.ShowHLastRowLine = true;
			this.iGrid1.HorizontalLastRowColor = this.iGrid1.HorizontalGridlinesColor;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(640, 290);
			base.Controls.Add(this.iGrid1);
			base.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(1920, 1040);
			base.MinimizeBox = false;
			base.Name = "frm_popup_DataBox";
			base.ShowIcon = false;
			this.Text = "Data";
			base.Controls.SetChildIndex(this.iGrid1, 0);
			((System.ComponentModel.ISupportInitialize)(this.iGrid1)).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// The setter refreshes at once. Setting null leaves the current rows in place, because
		/// RefreshData returns early when there is no chart.
		/// </summary>
		public ChartWinControl ChartControl
		{
			get
			{
				return this._ChartControl;
			}
			set
			{
				this._ChartControl = value;
				this.RefreshData();
			}
		}

		/// <summary>
		/// Any exception during setup is logged and swallowed, so the caller still gets a form,
		/// possibly only partly set up.
		/// </summary>
		public DataBoxForm()
		{
			try
			{
				this.InitializeComponent();
				base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				this.AutoSize = false;
				base.Size = new System.Drawing.Size(610, 500);
				base.ShowMaxButton = false;
				base.ShowMinButton = false;
				base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				this.iGrid1.FontMapper = Main.CurrentTheme.SmallFont;
				this.iGrid1.RowHeader.Visible = false;
				this.iGrid1.SelectionMode = iGSelectionMode.One;
				this.SetCtrlDirection();
				this.SetCtrlText();
				this.BuildContextMenu();
				// KeyPreview lets Form_KeyDown see Escape even while the grid has focus.
				base.KeyPreview = true;
				this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
			}
			catch (System.Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void SetCtrlDirection()
		{
			try
			{
				// Right-to-left layout is applied only when the Arabic flag is set. Otherwise the
				// default direction stays.
				if (!GlobalFlags.IsArabic)
				{
					return;
				}
				this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				this.iGrid1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			}
			catch (System.Exception ex)
			{
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void SetCtrlText()
		{
			try
			{
				base.TitleText = LanguageHelper.ArabizingFormText("DataBox", 0);
				// The order these columns are added sets the cell indexes RefreshData writes to: 0
				// Date, 1 ClosePrice, 2 High, 3 Low, 4 Open, 5 Volume. Reordering them here means
				// changing those indexes too.
				this.iGrid1.AddDefaultColumn("Date", LanguageHelper.ArabizingFormText("Date", 1), 140, true, true, false);
				this.iGrid1.AddDefaultColumn("ClosePrice", LanguageHelper.ArabizingFormText("Close Price", 2), 80, true, false, false);
				this.iGrid1.AddDefaultColumn("High", LanguageHelper.ArabizingFormText("High", 3), 80, true, false, false);
				this.iGrid1.AddDefaultColumn("Low", LanguageHelper.ArabizingFormText("Low", 4), 80, true, false, false);
				this.iGrid1.AddDefaultColumn("Open", LanguageHelper.ArabizingFormText("Open", 5), 80, true, false, false);
				this.iGrid1.AddDefaultColumn("Volume", LanguageHelper.ArabizingFormText("Volume", 6), 120, true, false, false);
			}
			catch (System.Exception ex)
			{
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// A user close is cancelled, so the form is kept alive. Subscribers to DataBoxScreenHide
		/// are expected to hide it instead. Escape and the Close menu item both end up here.
		/// </summary>
		public void frm_DataBox_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Only user closes are intercepted. Other close reasons go ahead and the form closes
			// normally.
			if (e.CloseReason != System.Windows.Forms.CloseReason.UserClosing) return;
			e.Cancel = true;
			if (this.DataBoxScreenHideEvent != null)
			{
				// Subscribers get the original sender and null event args, so they must not read
				// properties from the args.
				this.DataBoxScreenHideEvent(sender, null);
			}
		}

		/// <summary>
		/// Builds a two-item menu with a separator between them and attaches it to the grid only,
		/// so right-clicking the grid shows it. Copy To Excel routes to CopyToExcel and Close
		/// routes to CloseDataBox.
		/// </summary>
		private void BuildContextMenu()
		{
			this.FlatContextMenuStrip = new InternalFlatContextMenu(175);
			this.iGrid1.ContextMenuStrip = this.FlatContextMenuStrip;
			this.ContextmenuCopyToExcel = new FlatContextMenuSubItem();
			this.ContextmenuCopyToExcel.ItemText = LanguageHelper.ArabizingFormText("Copy To Excel", 7);
			this.ContextmenuCopyToExcel.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			this.ContextmenuCopyToExcel.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
			this.ContextmenuCopyToExcel.TextFont = Main.CurrentTheme.NormalFont;
			this.ContextmenuCopyToExcel.Click += new System.EventHandler(this.CopyToExcel);
			this.FlatContextMenuStrip.MenuItems.Add(this.ContextmenuCopyToExcel);
			this.FlatContextMenuStrip.AddSeparator();
			this.ContextmenuClose = new FlatContextMenuSubItem();
			this.ContextmenuClose.ItemText = LanguageHelper.ArabizingFormText("Close", 5);
			this.ContextmenuClose.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			this.ContextmenuClose.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
			this.ContextmenuClose.TextFont = Main.CurrentTheme.NormalFont;
			this.ContextmenuClose.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_Close;
			this.ContextmenuClose.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_Close;
			this.ContextmenuClose.Click += new System.EventHandler(this.CloseDataBox);
			this.FlatContextMenuStrip.MenuItems.Add(this.ContextmenuClose);
		}

		/// <summary>
		/// Rebuilds all rows from the provider's arrays while keeping the user's scroll position.
		/// The updating flag records whether beginUpdate is still unmatched, so the catch block
		/// calls endUpdate only in that case and the grid is not left frozen after an error.
		/// </summary>
		public void RefreshData()
		{
			bool updating = false;
			try
			{
				if (this._ChartControl == null)
				{
					return;
				}
				// Read before the rows are cleared, because clearing resets the scroll bar. The
				// value is written back once the rows are rebuilt.
				int scrollPosition = this.iGrid1.VScrollBar.Value;
				DrawingUtils.beginUpdate(this.iGrid1);
				updating = true;
				TickerChartLib.DataProvider.IDataProvider dataProvider = this._ChartControl.Chart.DataProvider;
				// With no provider, the update is ended here and the existing rows stay untouched.
				if (dataProvider == null)
				{
					DrawingUtils.endUpdate(this.iGrid1);
					return;
				}
				// All six arrays are indexed with the same sourceIndex, and the loop length comes
				// from dates alone. The other arrays must therefore be at least as long as dates.
				// An empty dates array gives zero loop passes and an empty grid.
				double[] dates = dataProvider["Dates"];
				double[] closes = dataProvider["ClosePrice"];
				double[] highs = dataProvider["High"];
                double[] lows = dataProvider["Low"];
				double[] opens = dataProvider["OpenPrice"];
                double[] volumes = dataProvider["Volume"];
				this.iGrid1.Rows.Clear();
				// sourceIndex walks the source arrays from the last bar down to 0, which gives the
				// newest-first order. rowIndex is the next grid row and moves only when a row is
				// added. For example, with 5 bars where bar 3 has a NaN high, the rows come from
				// bars 4, 2, 1 and 0, giving 4 rows.
				int lastIndex = dates.Length - 1;
				int loopIndex = 0;
				int sourceIndex = lastIndex;
				int rowIndex = 0;
				int rowCount = 0;
				// Runs exactly once per bar, so sourceIndex reaches -1 only after the last pass.
				for (loopIndex = 0; loopIndex <= lastIndex; loopIndex++)
				{
					// A bar whose open is not numeric or whose high is NaN is skipped. sourceIndex still
					// steps back, but no row is used for it.
					if (!Common.ConversionUtils.IsNumeric(Common.ConversionUtils.ToString(opens[sourceIndex])) || double.IsNaN(highs[sourceIndex]))
					{
						sourceIndex--;
					}
					else
					{
						// The row key is the loop counter loopIndex, not the source index sourceIndex.
						this.iGrid1.Rows.Add().Key = Common.ConversionUtils.ToString(loopIndex);

                        // Dates are stored as OLE Automation doubles and shown as, for example,
                        // 2020/03/15 14:30.
                        this.iGrid1.Rows[rowIndex].Cells[0].Value = Common.ConversionUtils.ToString(Common.ConversionUtils.ParseOADate(dates[sourceIndex]), "yyyy/MM/dd HH:mm");
						
						// Removes every case-sensitive occurrence of "black" from the date text.
						// The start position of 1 and count of -1 mean the whole string is scanned
						// and all matches are replaced.
						this.iGrid1.Rows[rowIndex].Cells[0].Value = Microsoft.VisualBasic.Strings.Replace(Common.ConversionUtils.ToString(this.iGrid1.Rows[rowIndex].Cells[0].Value), "black", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);

						// Each value is formatted by the provider under its field name. That is
						// why the open column passes "OpenPrice" rather than the grid column key
						// "Open".
						this.iGrid1.Rows[rowIndex].Cells[1].Value = this._ChartControl.Chart.DataProvider.ToStringFormattedAccordingToMarket("ClosePrice", closes[sourceIndex]);
						this.iGrid1.Rows[rowIndex].Cells[2].Value = this._ChartControl.Chart.DataProvider.ToStringFormattedAccordingToMarket("High", highs[sourceIndex]);
						this.iGrid1.Rows[rowIndex].Cells[3].Value = this._ChartControl.Chart.DataProvider.ToStringFormattedAccordingToMarket("Low", lows[sourceIndex]);
						this.iGrid1.Rows[rowIndex].Cells[4].Value = this._ChartControl.Chart.DataProvider.ToStringFormattedAccordingToMarket("OpenPrice", opens[sourceIndex]);
						this.iGrid1.Rows[rowIndex].Cells[5].Value = this._ChartControl.Chart.DataProvider.ToStringFormattedAccordingToMarket("Volume", volumes[sourceIndex]);
						rowCount++;
						rowIndex++;
						sourceIndex--;
					}
				}

                while (rowCount + 1 < this.iGrid1.Rows.Count)
				{
					this.iGrid1.Rows.RemoveAt(this.iGrid1.Rows.Count - 1);
				}

				// Restores the position saved before the rows were cleared. It is set while
				// updates are still suspended, and the repaint comes after endUpdate.
				this.iGrid1.VScrollBar.Value = scrollPosition;
				DrawingUtils.endUpdate(this.iGrid1);
				updating = false;
				this.iGrid1.Refresh();
			}
			catch (System.Exception ex)
			{
				if (updating)
				{
					DrawingUtils.endUpdate(this.iGrid1);
				}
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// Cycles the clicked column's sort order. A column not yet in the sort object becomes
		/// ascending, an ascending one becomes descending, and a descending one becomes ascending
		/// again. For example, three clicks on Date give ascending, descending, ascending.
		/// </summary>
		public void IGrid1_ColHdrMouseUp(object sender, iGColHdrMouseUpEventArgs e)
		{
			try
            {
                EvteRio.Windows.iGridLib.iGSortObject sortObject = this.iGrid1.SortObject;
				if (sortObject.Count < 1 || sortObject.IndexOf(e.ColIndex) == -1)
				{
					this.iGrid1.Cols[e.ColIndex].SortOrder = iGSortOrder.Ascending;
                }
				else if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
				{
					this.iGrid1.Cols[e.ColIndex].SortOrder = iGSortOrder.Descending;
                }
				else if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Descending)
				{
					this.iGrid1.Cols[e.ColIndex].SortOrder = iGSortOrder.Ascending;
                }
			}
			catch (System.Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
		}

        /// <summary>
        /// Compares both cell values as date-times in every column. Null, "null", "n/a" and empty
        /// values are not parsed and keep a sentinel instead. The sentinel depends on the column's
        /// current sort order.
        /// </summary>
        public void IGrid1_CustomSort(object sender, iGCustomSortEventArgs e)
        {
            try
            {
                EvteRio.Windows.iGridLib.iGSortObject sortObject = this.iGrid1.SortObject;
				if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                {
                    // In ascending order, an unparsed value stays at DateTime.MaxValue and so
                    // compares greater than any real date. Two missing values compare equal,
                    // giving a result of 0.
                    DateTime t = DateTime.MaxValue;
					DateTime t2 = DateTime.MaxValue;
				    if (e.Value1 != null)
				    {
				        if (Common.ConversionUtils.ToString(e.Value1) != "null")
				        {
							if (Common.ConversionUtils.ToString(e.Value1) != "n/a")
                            {
								if (Common.ConversionUtils.ToString(e.Value1) != "")
                                {
									t = Common.ConversionUtils.ParseDateTime(Common.ConversionUtils.ToString(e.Value1));
								}
							}
						}
					}
				    if (e.Value2 != null)
				    {
				        if (Common.ConversionUtils.ToString(e.Value2) != "null")
				        {
							if (Common.ConversionUtils.ToString(e.Value2) != "n/a")
                            {
								if (Common.ConversionUtils.ToString(e.Value2) != "")
                                {
									t2 = Common.ConversionUtils.ParseDateTime(Common.ConversionUtils.ToString(e.Value2));
								}
							}
						}
					}
					// The result is -1, 0 or 1, following DateTime.CompareTo.
					e.Result = t.CompareTo(t2);
                }
                else
				{
					// In descending order, unparsed values become DateTime.MinValue, so they
					// compare smaller than any real date.
					DateTime t4 = DateTime.MinValue;
					DateTime t5 = DateTime.MinValue;
				    if (e.Value1 != null)
				    {
				        if (Common.ConversionUtils.ToString(e.Value1) != "null")
				        {
							if (Common.ConversionUtils.ToString(e.Value1) != "n/a")
                            {
								if (Common.ConversionUtils.ToString(e.Value1) != "")
                                {
									t4 = Common.ConversionUtils.ParseDateTime(Common.ConversionUtils.ToString(e.Value1));
								}
							}
						}
					}
				    if (e.Value2 != null)
				    {
				        if (Common.ConversionUtils.ToString(e.Value2) != "null")
				        {
							if (Common.ConversionUtils.ToString(e.Value2) != "n/a")
                            {
								if (Common.ConversionUtils.ToString(e.Value2) != "")
                                {
									t5 = Common.ConversionUtils.ParseDateTime(Common.ConversionUtils.ToString(e.Value2));
								}
							}
						}
					}
					e.Result = t4.CompareTo(t5);
                }
            }
            catch (System.Exception ex)
			{
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
		}

		private void CloseDataBox(object sender, System.EventArgs e)
		{
			// Close raises FormClosing as a user close, so the form is hidden through
			// DataBoxScreenHide rather than destroyed.
			base.Close();
		}

		private void CopyToExcel(object sender, System.EventArgs e)
		{
			// The form does no copying itself. With no subscribers, this menu item does nothing.
			if (this.DataBoxCopyDataRequestedEvent != null)
			{
				this.DataBoxCopyDataRequestedEvent(this.iGrid1);
			}
		}

		private void Form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only Escape is handled. It goes through the same cancelled-close path as the Close
			// menu item.
			if (e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				base.Close();
			}
		}
	}
}
