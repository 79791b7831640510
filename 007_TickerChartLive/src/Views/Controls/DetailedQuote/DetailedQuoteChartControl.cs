/*
 * Hosts a price chart with a small image button overlaid at its top right, and raises
 * OpenDetailedOwnerRequested when that button is clicked. The chart starts on top and covers the
 * button. When the button is enabled, moving over the chart or the button sends the chart to the
 * back so the button shows, and sets a hand cursor. Leaving brings the chart back to the front,
 * unless the pointer has only moved from the chart onto the button. The public data methods pass
 * straight through to the chart. On resize, both children are laid out again and mirrored when
 * IsArabic is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common;

using FenvoVo.CustomControls;

using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.ChartControl.ChartBasic;
using NumberFormatter = Common.FormattingValuesUtilsForLive;

namespace TickerChartLive.Views.Controls.DetailedQuote
{
    public class DetailedQuoteChartControl : UserControl
	{
		#region Events

		public delegate void OpenDetailsRequestedEventHandler();

		public event OpenDetailsRequestedEventHandler OpenDetailedOwnerRequested;

		#endregion

		#region Private Fields

		private string _companySymbol;
		/// <summary>
		/// Fixed at construction; when false the button stays hidden and both hover handlers do
		/// nothing.
		/// </summary>
		private bool _showOpeningOwnerScreenOption;
		private ChartBasicControl _chartControl;
		private PictureBox _picOpenDetailedContentOwner;
		/// <summary>
		/// True while hover mode is on (chart behind, hand cursor), so repeated move events do not
		/// repeat the z-order swap and Invalidate.
		/// </summary>
		private bool _isFocustMouse;
		private IContainer components;
		#endregion

		#region Public Properties

		public string CompanySymbol
		{
			get
			{
				return _companySymbol;
			}

			set
			{
				_companySymbol = value;
				_chartControl.CompanySymbol = value;
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// The flag must be stored before InitDesigner, which reads it for the button's visibility;
		/// UpdateLayout must run after the children are added, because it moves whatever is in
		/// Controls.
		/// </summary>
		public DetailedQuoteChartControl(bool showOpeningOwnerScreenOption)
		{
			_showOpeningOwnerScreenOption = showOpeningOwnerScreenOption;

			InitializeComponent();

			InitDesigner();

			UpdateLayout();

			SizeChanged += DetailedQuoteChartControl_SizeChanged;
		}

		#endregion

		#region Init Designer Method

		private void InitDesigner()
		{
			// FormatDouble is given to the chart as its value formatter and reads CompanySymbol at
			// call time, so it follows later symbol changes.
			_chartControl = new ChartBasicControl(FormatDouble);
			_picOpenDetailedContentOwner = new PictureBox();

			SuspendLayout();

			_chartControl.BackColor = System.Drawing.Color.Transparent;
			_chartControl.Size = new System.Drawing.Size(Width - 10, 100);
			_chartControl.Location = new System.Drawing.Point(0, 0);
			_chartControl.ChartFrameWidth = 1;
			_chartControl.CompanyInterval = TickerChartLive_Properties.EnumIntervals.day;
			_chartControl.CompanyIntervalRepeat = 1;
			_chartControl.PeriodInfo = new Services.ChartPeriods.PeriodInfo(TickerChartLive_Properties.EnumPeriods.Week);
			_chartControl.CompanySymbol = "";
			_chartControl.Cursor = System.Windows.Forms.Cursors.Arrow;
			_chartControl.FormulaLineSize = 0;
			_chartControl.UseAdjustedData = true;
			_chartControl.ChartWinControlOnMouseMove += CompanyChartControl_ChartWinControlOnMouseMove;
			_chartControl.ChartWinControlOnMouseLeave += CompanyChartControl_MouseLeave;

			_picOpenDetailedContentOwner.BackColor = Color.Empty;
			// Sizes here come from Width at construction; DetailedQuoteChartControl_SizeChanged
			// recomputes them on each resize.
			_picOpenDetailedContentOwner.Location = new Point(Width - 20, _chartControl.Top + 2);
			_picOpenDetailedContentOwner.Image = ObtaRia.Main.CurrentTheme.OpenAnnouncementLink;
			_picOpenDetailedContentOwner.Size = _picOpenDetailedContentOwner.Image.Size;
			_picOpenDetailedContentOwner.Visible = _showOpeningOwnerScreenOption;
			_picOpenDetailedContentOwner.MouseMove += PicOpenDetailedContentOwner_MouseMove;
			_picOpenDetailedContentOwner.MouseLeave += PicOpenDetailedContentOwner_MouseLeave;
			_picOpenDetailedContentOwner.Click += PicOpenDetailedContentOwner_Click;

			Controls.Add(_picOpenDetailedContentOwner);

			Controls.Add(_chartControl);

			// Added after the button and then raised, so the chart covers the button until hover
			// mode sends it back.
			_chartControl.BringToFront();

			ResumeLayout(false);
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Leaving the chart onto the button must not end hover mode, or the chart would come
		/// forward and hide the button under the pointer. MousePosition is in screen coordinates,
		/// so it is converted to client coordinates to match the button's Bounds.
		/// </summary>
		private void CompanyChartControl_MouseLeave()
		{
			if (_picOpenDetailedContentOwner.Bounds.Contains(PointToClient(Control.MousePosition)))
			{
				return;
			}
			HandleMouseLeave();
		}

		private void CompanyChartControl_ChartWinControlOnMouseMove()
		{
			HandleMouseMove();
		}

		private void PicOpenDetailedContentOwner_Click(object sender, EventArgs e)
		{
			if (OpenDetailedOwnerRequested != null)
			{
				OpenDetailedOwnerRequested();
			}
		}

		private void PicOpenDetailedContentOwner_MouseLeave(object sender, EventArgs e)
		{
			HandleMouseLeave();
		}

		private void PicOpenDetailedContentOwner_MouseMove(object sender, MouseEventArgs e)
		{
			HandleMouseMove();
		}

		/// <summary>
		/// Sending the chart back is what makes the button visible; the flag makes this run once
		/// per hover.
		/// </summary>
		private void HandleMouseMove()
		{
			if (_showOpeningOwnerScreenOption)
			{
				if (!_isFocustMouse)
				{
					_isFocustMouse = true;
					_chartControl.SendToBack();
					if (Cursor != Cursors.Hand)
					{
						Cursor = Cursors.Hand;
					}
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Reverses HandleMouseMove: the chart is raised again and covers the button.
		/// </summary>
		private void HandleMouseLeave()
		{
			if (_showOpeningOwnerScreenOption)
			{
				if (_isFocustMouse)
				{
					_isFocustMouse = false;
					_chartControl.BringToFront();

					if (Cursor != Cursors.Default)
					{
						Cursor = Cursors.Default;
					}
					Invalidate();
				}
			}
		}

		#endregion

		#region Layout Refactoring Methods

		/// <summary>
		/// Mirrors each child horizontally: new X = Width - child width - old X. With Width 300, a
		/// 100 px child at X 10 moves to X 190.
		/// </summary>
		private void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}

			RightToLeft = RightToLeft.Yes;
			foreach (Control control in Controls)
			{
				control.Location = new Point(Width - control.Width - control.Left, control.Location.Y);
			}
		}

		#endregion

		#region Methods

		private String FormatDouble(string key, double value)
		{
			return NumberFormatter.Instance.FormatField(key, ConversionUtils.ToString(value), CompanySymbol);
		}

		/// <summary>
		/// The chart is reset to Left 0 before mirroring, and its full width keeps it at 0 after.
		/// The button's mirrored position is then overwritten, so in both layouts it sits at the
		/// right edge. With Width 400 and a 16 px image it sits at 377, or 375 when IsArabic.
		/// </summary>
		private void DetailedQuoteChartControl_SizeChanged(object sender, EventArgs e)
		{
			_chartControl.Width = Width;
			_chartControl.Left = 0;
			UpdateLayout();
			_picOpenDetailedContentOwner.Left = Width - _picOpenDetailedContentOwner.Width - (!GlobalFlags.IsArabic ? 7 : 9);
		}

		public void SubscribeAndClearChartData()
		{
		    _chartControl.UpdateChartData(false);
		}

		public void SubscribeAndGetChartData()
		{
		    _chartControl.UpdateChartData(true);
		}

		public void IsUp(bool curValue)
		{
			_chartControl.IsUp(curValue);
		}

		/// <summary>
		/// Calls the chart's SubscribeAndClearChartData, not UpdateChartData(false) as this
		/// control's own SubscribeAndClearChartData does.
		/// </summary>
		public void ResetData()
		{
			_chartControl.SubscribeAndClearChartData();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			AutoScaleMode = AutoScaleMode.Font;
		}

		#endregion
	}
}
