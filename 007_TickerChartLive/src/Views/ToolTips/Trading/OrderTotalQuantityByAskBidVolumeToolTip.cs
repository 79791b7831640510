/*
 * A tooltip that shows the running total of the selected Buy Vol and Sell Vol cells in an order
 * grid, and lets the user send that total on as an order quantity. The constructor hooks the
 * grid's selection and cell-update events. Both paths end in HandleSelectedCellsTotalValues, which
 * stores the sum in m_Quantity and refreshes the label. The Select button then raises
 * OrderQuantityChanged with that stored sum. A single shared instance is handed out by Instance
 * and rebuilt once it has been disposed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using EvteRio.Windows.iGridLib;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.ToolTips;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.ToolTips.Trading
{
	public class OrderTotalQuantityByAskBidVolumeToolTip : CustomToolTipBase
	{
		public delegate void OrderQuantityChangedEventHandler(int quantity);

		/// <summary>
		/// Holds the subscriber chain for OrderQuantityChanged. It is null while nobody is
		/// subscribed, which is why BtnSelect_Click checks it before invoking.
		/// </summary>
		private OrderQuantityChangedEventHandler OrderQuantityChangedEvent;

		private static OrderTotalQuantityByAskBidVolumeToolTip _instance;

		private CustomGrid m_MainGrid;

		private Panel pnlMain;

		private CustomLabel lblQuantity;

		private CustomButton btnSelect;

		private int m_Quantity;

		private IContainer components;

		public event OrderQuantityChangedEventHandler OrderQuantityChanged
		{
			add
			{
				OrderQuantityChangedEventHandler orderQuantityChangedEventHandler = this.OrderQuantityChangedEvent;
				OrderQuantityChangedEventHandler orderQuantityChangedEventHandler2;
				// The chain is updated without a lock. CompareExchange stores the combined
				// delegate only if the field still holds the value read at the start; otherwise
				// the loop retries with the newer chain, so concurrent subscribers are not lost.
				do
				{
					orderQuantityChangedEventHandler2 = orderQuantityChangedEventHandler;
					OrderQuantityChangedEventHandler value2 = (OrderQuantityChangedEventHandler)Delegate.Combine(orderQuantityChangedEventHandler2, value);
					orderQuantityChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref this.OrderQuantityChangedEvent, value2, orderQuantityChangedEventHandler2);
				}
				while (orderQuantityChangedEventHandler != orderQuantityChangedEventHandler2);
			}
			remove
			{
				OrderQuantityChangedEventHandler orderQuantityChangedEventHandler = this.OrderQuantityChangedEvent;
				OrderQuantityChangedEventHandler orderQuantityChangedEventHandler2;
				do
				{
					orderQuantityChangedEventHandler2 = orderQuantityChangedEventHandler;
					OrderQuantityChangedEventHandler value2 = (OrderQuantityChangedEventHandler)Delegate.Remove(orderQuantityChangedEventHandler2, value);
					orderQuantityChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref this.OrderQuantityChangedEvent, value2, orderQuantityChangedEventHandler2);
				}
				while (orderQuantityChangedEventHandler != orderQuantityChangedEventHandler2);
			}
		}

		public override ToolTipType ToolTipType
		{
			get { return ToolTipType.OrderTotalSelectedQuantityByAskBidVolume; }
		}

		/// <summary>
		/// The grid argument is used only when a new instance is built. While the cached instance
		/// is alive, it stays bound to the grid it was first given, whatever grid is passed in
		/// later.
		/// </summary>
		public static OrderTotalQuantityByAskBidVolumeToolTip Instance(CustomGrid grid)
		{
			if (OrderTotalQuantityByAskBidVolumeToolTip._instance == null || OrderTotalQuantityByAskBidVolumeToolTip._instance.IsDisposed)
			{
				OrderTotalQuantityByAskBidVolumeToolTip._instance = new OrderTotalQuantityByAskBidVolumeToolTip(grid);
			}
			return OrderTotalQuantityByAskBidVolumeToolTip._instance;
		}

		public OrderTotalQuantityByAskBidVolumeToolTip(CustomGrid grid)
		{
			this.m_MainGrid = grid;
			this.m_MainGrid.SelectionChanged += this.MainGridOnSelectionChanged;
			this.m_MainGrid.CellDataUpdated += this.MainGridOnCellDataUpdated;
			// The dark theme uses the floating window's active back color; every other theme uses
			// the inactive one.
			base.BackColor = ((!(ObtaRia.Main.CurrentTheme is cls_Theme_Dark)) ? ObtaRia.Main.CurrentTheme.DockPanel_FloatWindow_InactiveBackColor : ObtaRia.Main.CurrentTheme.DockPanel_FloatWindow_ActiveBackColor);
			base.DoubleBuffered = true;
			base.Alignment = ToolTipAlignment.BottomRight;
			base.IsClosedOnlyOnMouseClick = true;
			// InitializeComponent must run first: it sets the 250x100 client size that
			// InitDesigner reads through Width. With a width of 250, the label is 240 wide and the
			// button's left edge is 250/2 - 65/2 = 125 - 32 = 93.
			InitializeComponent();
			InitDesigner();
			UpdateLayout();
		}

		private void InitDesigner()
		{
			pnlMain = new Panel();
			lblQuantity = new CustomLabel();
			btnSelect = new CustomButton();
			SuspendLayout();
			pnlMain.Dock = DockStyle.Fill;
			pnlMain.BorderStyle = BorderStyle.FixedSingle;
			lblQuantity.BackColor = Color.Transparent;
			lblQuantity.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
			lblQuantity.Location = new Point(5, 20);
			lblQuantity.TextAlign = ContentAlignment.MiddleCenter;
			lblQuantity.LabelForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
			lblQuantity.Size = new Size(base.Width - 10, 21);
			lblQuantity.NonResizableFont = true;
			lblQuantity.Text = TcTextTranslation.ArabizingFormText("Quantity: {0}", 0);
			btnSelect.BackColor = Color.Transparent;
			btnSelect.Size = new Size(65, 23);
			// The button sits 15 pixels below the label, so its top is 20 + 21 + 15 = 56.
			btnSelect.Location = new Point(base.Width / 2 - btnSelect.Width / 2, lblQuantity.Bottom + 15);
			btnSelect.Text = TcTextTranslation.ArabizingFormText("Select", 1);
			btnSelect.NonResizableFont = true;
			btnSelect.Click += this.BtnSelect_Click;
			pnlMain.Controls.Add(lblQuantity);
			pnlMain.Controls.Add(btnSelect);
			Controls.Add(pnlMain);
			// Passing false resumes layout without forcing an immediate layout pass.
			ResumeLayout(false);
		}

		/// <summary>
		/// Runs only for the Arabic interface. Each direct child of the tooltip gets right-to-left
		/// text, and its left edge is mirrored inside pnlMain's width. For example, a control at
		/// left 5 and 240 wide in a 250-wide panel lands at 250 - 240 - 5 = 5.
		/// </summary>
		private void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			IEnumerator enumerator = Controls.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Control control = (Control)enumerator.Current;
					control.RightToLeft = RightToLeft.Yes;
					control.Location = new Point(pnlMain.Width - control.Width - control.Left, control.Top);
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}

		public override void HandleToolTipBeforeShown()
		{
		}

		public override void HandleToolTipOnShown()
		{
		}

		private void MainGridOnSelectionChanged(object sender, EventArgs e)
		{
			this.HandleSelectedCellsTotalValues();
		}

		/// <summary>
		/// If any whole rows are selected, the tooltip is hidden instead of recalculated. Otherwise
		/// the total is recomputed only when the updated cell is one of the selected cells and its
		/// old and new values differ, so updates elsewhere in the grid cost nothing.
		/// </summary>
		private void MainGridOnCellDataUpdated(object sender, iGCellDataUpdatedEventArgs e)
		{
			if (this.m_MainGrid.SelectedRows.Count > 0)
			{
				ToolTipService.Instance.Hide(ToolTipType.OrderTotalSelectedQuantityByAskBidVolume);
			}
			else
			{
				if (this.m_MainGrid.SelectedCells.Count < 1)
				{
					return;
				}
				EvteRio.Windows.iGridLib.Collections.iGCell cell = this.m_MainGrid.Rows[e.RowIndex].Cells[e.ColIndex];
				bool selectedCellChanged = false;
				IEnumerator enumerator = this.m_MainGrid.SelectedCells.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						EvteRio.Windows.iGridLib.Collections.iGCell iGCell = (EvteRio.Windows.iGridLib.Collections.iGCell)enumerator.Current;
						if (cell.ColIndex == iGCell.ColIndex && cell.RowIndex == iGCell.RowIndex && e.OldValue != e.NewValue)
						{
							selectedCellChanged = true;
							break;
						}
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				if (selectedCellChanged)
				{
					this.HandleSelectedCellsTotalValues();
				}
			}
		}

		/// <summary>
		/// Sends the total from the last recalculation. It is 0 if no recalculation has happened
		/// yet.
		/// </summary>
		private void BtnSelect_Click(object sender, EventArgs e)
		{
			if (this.OrderQuantityChangedEvent != null)
			{
				this.OrderQuantityChangedEvent(this.m_Quantity);
			}
		}

		private void HandleSelectedCellsTotalValues()
		{
			int totalQuantity = 0;
			IEnumerator enumerator = this.m_MainGrid.SelectedCells.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					EvteRio.Windows.iGridLib.Collections.iGCell iGCell = (EvteRio.Windows.iGridLib.Collections.iGCell)enumerator.Current;
					// Only cells in visible rows whose column key is exactly Buy Vol or Sell Vol
					// count toward the total. For example, selecting a 1200 Buy Vol cell, a 300
					// Sell Vol cell and a price cell gives 1500, shown with thousands grouping.
					if (iGCell.Row.Visible && (iGCell.ColKey == "Buy Vol" || iGCell.ColKey == "Sell Vol"))
					{
						// Each value goes through a string before being converted to an int, so
						// the cell can hold any type that ConversionUtils can read.
						totalQuantity += ConversionUtils.ToInt(ConversionUtils.ToString(iGCell.Value));
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			// The total is stored before the label is set, so the Select button always sends the
			// figure the label shows.
			this.m_Quantity = totalQuantity;
			this.lblQuantity.Text = string.Format(TcTextTranslation.ArabizingFormText("Quantity: {0}", 0), ConversionUtils.ToString(totalQuantity, "###,###"));
		}

		/// <summary>
		/// Disposes the designer container and then lets the base class release the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(250, 100);
		}
	}
}
