/*
 * Shows a borderless, gradient-painted dialog where the user types a short symbol to choose a
 * chart period, and reports the choice through ChartPeriodInfo and DialogResult. The constructor
 * builds a static table from each available period to the symbols it accepts, then lays out the
 * controls and shows the current period's symbol in the text box. Each text change looks the
 * trimmed text up in that table, checks the match against the chart's interval, and updates the
 * status label and ChartPeriodInfo. Enter, Escape or losing activation closes the dialog, and
 * losing activation also drops the cached instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using TickerChartLive.Services;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.Chart
{
	public class SelectChartPeriodDialog : Form
	{
		#region members

		private Color _bgColor1;
		private Color _bgColor2;
		private static SelectChartPeriodDialog _instance;

		private PeriodInfo _period;
		private EnumIntervals _currentInterval;
		private int _currentIntervalRepeat;
		
		private static Dictionary<EnumPeriods, List<String>> _periodSymbolMapTable;

		// designer
		private CustomLabel lblHeader;
		private CustomTextBox txtPeriod;
		private CustomLabel lblPeriodText;
		private FlatAutoHideToolbarItem tbrQuestionMark;

		private string _toolTipOkText;
		private string _toolTipCancelText;

		private System.ComponentModel.IContainer components;

		#endregion 

		/// <summary>
		/// Returns the base window parameters unchanged.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;  
				return cp;  
			} 
		}
		
		#region ctor	

		/// <summary>
		/// Returns the cached dialog if there is one, so the arguments are ignored on every call
		/// after the first until the Deactivate handler clears _instance; the public constructor
		/// bypasses this cache.
		/// </summary>
		public static SelectChartPeriodDialog Instance(PeriodInfo period, EnumIntervals interval, int intervalRepeat) 
		{ 
			if(_instance == null)
			{
				_instance = new SelectChartPeriodDialog(period, interval, intervalRepeat);
			}
			return _instance; 
		} 

		public PeriodInfo ChartPeriodInfo 
		{ 
			get { return _period; } 
			private set { _period = value; } 
		} 

		#endregion

		#region ctor
		/// <summary>
		/// The order matters: the symbol table must exist before InitDesigner calls
		/// MapPeriodIntoSymbols, InitializeComponent must set the 360x300 size before InitDesigner
		/// centres controls on Width, and SetControlsText needs the controls InitDesigner creates.
		/// ChartPeriodInfo starts as the passed period and changes only when typed text maps to a
		/// period valid for the interval.
		/// </summary>
		public SelectChartPeriodDialog(PeriodInfo period, EnumIntervals interval, int intervalRepeat)
		{
			ChartPeriodInfo = period;
			_currentInterval = interval;
			_currentIntervalRepeat = intervalRepeat;

			SetAllowedPeriodSymbols();
            
			_bgColor1 = ObtaRia.Main.CurrentTheme.MessageBox_BodyBackColor1;
			_bgColor2 = ObtaRia.Main.CurrentTheme.MessageBox_BodyBackColor2;	
			
			InitializeComponent();

			InitDesigner();
			SetControlsText();

			SetControlsDirection();
			
			KeyUp += SelectChartPeriodDialog_KeyUp;
			// The inner text box gets the same KeyUp handler so Enter and Escape work while it has
			// focus.
			txtPeriod.InnerTextBox.KeyUp += SelectChartPeriodDialog_KeyUp;
			Paint += SelectChartPeriodDialog_Paint;
			Deactivate += SelectChartPeriodDialog_LostFocus;
			Focus();
		}

		/// <summary>
		/// Rebuilds the shared static table on every construction. Periods returned by the service
		/// but absent from the switch get no entry, so they can neither be typed nor shown. If the
		/// service returned the same period twice, Dictionary.Add would throw ArgumentException.
		/// </summary>
		private static void SetAllowedPeriodSymbols()
		{
			_periodSymbolMapTable = new Dictionary<EnumPeriods, List<string>>();
			foreach (PeriodInfo info in ChartPeriodsService.Instance.GetChartPeriods())
			{
				EnumPeriods enumPeriods = info.Period;
				switch (enumPeriods)
				{
					case EnumPeriods.Period_One:
						_periodSymbolMapTable.Add(info.Period, new List<string>{"1","١'"});
						break;
					case EnumPeriods.Period_Two:
						_periodSymbolMapTable.Add(info.Period, new List<string>{"2","٢'"});
						break;
					case EnumPeriods.Period_Three:
						_periodSymbolMapTable.Add(info.Period, new List<string>{"3","٣'"});
						break;
					case EnumPeriods.Period_Four:
						_periodSymbolMapTable.Add(info.Period, new List<string>{"4d","4D","٤d"});
						break;
					case EnumPeriods.Period_Five:
						_periodSymbolMapTable.Add(info.Period, new List<string>{"5d","5D","٥d"});
						break;
					case EnumPeriods.Period_Six:
						_periodSymbolMapTable.Add(info.Period, new List<string>{"٦'","6'"});
						break;
					case EnumPeriods.Period_Seven:
						_periodSymbolMapTable.Add(info.Period, new List<string>{"٧'","7'"});
						break;
					case EnumPeriods.Period_Eight:
						_periodSymbolMapTable.Add(info.Period, new List<string>{"٨'","8'"});
						break;
					case EnumPeriods.Period_Nine:
						_periodSymbolMapTable.Add(info.Period, new List<string>{"٩'","9'"});
						break;
					case EnumPeriods.Period_Ten:
						_periodSymbolMapTable.Add(info.Period, new List<string>{"1h","1H"});
						break;
					case EnumPeriods.Period_Eleven:
						_periodSymbolMapTable.Add(info.Period, new List<string>{"2h","2H"});
						break;
					case EnumPeriods.Period_Twelve:
						_periodSymbolMapTable.Add(info.Period, new List<string>{"3h","3H"});
						break;
					case EnumPeriods.Period_One_Thousand:
						_periodSymbolMapTable.Add(info.Period, new List<string>{"1t","1T"});
						break;
					case EnumPeriods.Period_Two_Thousand:
						_periodSymbolMapTable.Add(info.Period, new List<string>{"2t","2T"});
						break;
					case EnumPeriods.Period_Three_Thousand:
						_periodSymbolMapTable.Add(info.Period, new List<string>{"3t","3T"});
						break;
					case EnumPeriods.Period_Four_Thousand:
						_periodSymbolMapTable.Add(info.Period, new List<string>{"4t","4T"});
						break;
					case EnumPeriods.Period_Five_Thousand:
						_periodSymbolMapTable.Add(info.Period, new List<string>{"5t","5T"});
						break;
				}
			}
		}

		#endregion

		#region private methods

		/// <summary>
		/// Stacks the controls vertically, centring them on the form width, and sizes the form
		/// height to the last control. For example, with Width 360 the text box is 200 wide and
		/// starts at x = 180 - 100 = 80, just below the header, which spans y 40 to 63.
		/// </summary>
		private void InitDesigner()
		{
			FormBorderStyle = FormBorderStyle.None;
			ControlBox = false;
			ShowIcon = false;
			ShowInTaskbar = false;
			Text = string.Empty;

			lblHeader = new CustomLabel();
            lblHeader.Location = new Point(0, 40);
			lblHeader.Size = new Size(Width, 23);
			lblHeader.BackColor = Color.Transparent;
			lblHeader.TabStop = false;
            lblHeader.NonResizableFont = true;
            lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            lblHeader.FontMapper = ObtaRia.Main.CurrentTheme.LargeBoldFont;
			Controls.Add(lblHeader);

			txtPeriod = new CustomTextBox(); 
			txtPeriod.HideSelection = true;
			txtPeriod.Size = new Size(200, 80);
			txtPeriod.Location = new Point(Width / 2 - txtPeriod.Width / 2, lblHeader.Bottom + 10);
			txtPeriod.Font = ObtaRia.Main.CurrentTheme.Header1BoldFont.NonResizableFont;
			txtPeriod.SelectedText = "";
			txtPeriod.SelectionLength = 0;
			txtPeriod.SelectionStart = 0;
			txtPeriod.TabIndex = 5;
			txtPeriod.InnerTextBox.TextAlign = HorizontalAlignment.Center;
			// Pre-fills the box with the current period's symbol and selects it, so typing
			// replaces it. If the period has no table entry, the box starts empty.
			txtPeriod.Text = MapPeriodIntoSymbols();
			txtPeriod.TextBox_KeyPress += TxtPeriod_KeyPress;
			txtPeriod.TextBox_TextChanged += TxtPeriod_TextChanged;
			txtPeriod.SelectAll();
			
			Controls.Add(txtPeriod);
           
			lblPeriodText = new CustomLabel();
			lblPeriodText.Location = new Point(0, txtPeriod.Bottom + 15);
			lblPeriodText.Size = new Size(Width, 23);
			lblPeriodText.BackColor = Color.Transparent;
			lblPeriodText.TabStop = false;
            lblPeriodText.NonResizableFont = true;
            lblPeriodText.TextAlign = ContentAlignment.MiddleCenter;
            lblPeriodText.FontMapper = ObtaRia.Main.CurrentTheme.NormalFont;
			lblPeriodText.NonResizableFont = true;
			lblPeriodText.LabelForeColor = ObtaRia.Main.CurrentTheme.DefaultTextForeColor;
			Controls.Add(lblPeriodText);

			tbrQuestionMark = new FlatAutoHideToolbarItem();
			tbrQuestionMark.Size = new Size(30, 30);
			tbrQuestionMark.Location = new Point(Width / 2 - tbrQuestionMark.Width / 2, lblPeriodText.Bottom + 15);
			tbrQuestionMark.ItemText = "";
			tbrQuestionMark.ItemImage = ObtaRia.Main.CurrentTheme.MessageBox_QuestionImage;
			tbrQuestionMark.BackColor = Color.Transparent;	
			tbrQuestionMark.Selectable = false;
			tbrQuestionMark.ToolTipAboveItem = false;
			tbrQuestionMark.ToolTipCenterText = false;
			
			Controls.Add(tbrQuestionMark);

			// The form height ends 15 pixels below the question-mark item, overriding the 300 set
			// by InitializeComponent.
			Height = tbrQuestionMark.Bottom + 15;
		}

		/// <summary>
		/// Pulls translated texts by key. The two tooltip texts are stored rather than shown,
		/// because the TextChanged and KeyUp handlers write and compare them in the status label.
		/// </summary>
		private void SetControlsText()
		{
			lblPeriodText.Text = IntervalPeriodMapper.MapPeriodToText(ChartPeriodInfo.Period);
			lblHeader.Text = TcTextTranslation.ArabizingFormText("Chart_SelectPeriodDialog_TxtHeader", 0);
            tbrQuestionMark.ItemToolTip = TcTextTranslation.ArabizingFormText("Chart_SelectPeriodDialog_ToolTip", 1);
			_toolTipOkText = TcTextTranslation.ArabizingFormText("Chart_SelectPeriodDialog_ToolTipOkText", 2);
			_toolTipCancelText = TcTextTranslation.ArabizingFormText("Chart_SelectPeriodDialog_ToolTipCancelText", 3);
		}

		private void SetControlsDirection()
		{
			// Only the Arabic UI mirrors the layout; otherwise the controls keep their default
			// direction.
			if (!Common.GlobalFlags.IsArabic) return;

			this.RightToLeft = RightToLeft.Yes;
			tbrQuestionMark.RightToLeft = RightToLeft.Yes;
			txtPeriod.RightToLeft = RightToLeft.Yes;
			lblHeader.RightToLeft = RightToLeft.Yes;
		}
		
		/// <summary>
		/// Picks the display symbol from the period's list: the last entry in the Arabic UI,
		/// otherwise the first. For example, the list "4d","4D","٤d" gives "٤d" in Arabic and "4d"
		/// otherwise. It returns null when the period has no entry.
		/// </summary>
		private string MapPeriodIntoSymbols()
		{
			if (_periodSymbolMapTable.ContainsKey(ChartPeriodInfo.Period))
			{
				List<string> list = _periodSymbolMapTable[ChartPeriodInfo.Period];
				return Common.GlobalFlags.IsArabic ? list[list.Count - 1] : list[0];
			}
			return null;
		}

		#endregion

		#region event handlers
		
		/// <summary>
		/// Matching is exact and case-sensitive against each list, taking the first period whose
		/// list contains the text. Any input that matches nothing, including empty input, leaves
		/// Period_Default and shows the _toolTipOkText message in the error colour.
		/// </summary>
		private void TxtPeriod_TextChanged(object sender, EventArgs e)
		{
			string text = txtPeriod.Text.Trim();

			var period = EnumPeriods.Period_Default;
			foreach (var item in _periodSymbolMapTable)
			{
				var key = item.Key;
				if (item.Value.Contains(text))
				{
					period = key;
					break;
				}
			}

			if (period == EnumPeriods.Period_Default)
			{
				lblPeriodText.Text = _toolTipOkText;
				lblPeriodText.LabelForeColor = ObtaRia.Main.CurrentTheme.Equation_ErrorMessage_ForeColor;
				return;
			}

			// A known symbol can still be rejected for the current interval and repeat count; in
			// that case ChartPeriodInfo keeps its last accepted value.
			if (!IntervalPeriodMapper.IsValidPeriodForCurrentInterval(new PeriodInfo(period), _currentInterval, _currentIntervalRepeat))
			{
				lblPeriodText.Text = _toolTipCancelText;
				lblPeriodText.LabelForeColor = ObtaRia.Main.CurrentTheme.Equation_ErrorMessage_ForeColor;
				return;
			}

			this.ChartPeriodInfo = new PeriodInfo(period);
			lblPeriodText.Text = IntervalPeriodMapper.MapPeriodToText(ChartPeriodInfo.Period);
			lblPeriodText.LabelForeColor = ObtaRia.Main.CurrentTheme.DefaultTextForeColor;
		}

		/// <summary>
		/// Upper-cases each typed character, so a typed "4d" arrives as "4D"; this is why the table
		/// also lists upper-case forms.
		/// </summary>
		private void TxtPeriod_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.KeyChar = Char.ToUpper(e.KeyChar);
		}

		/// <summary>
		/// Escape always cancels. For Enter, the result is decided by the status label: if it is
		/// empty or shows the no-match text, the dialog cancels. Any other label text gives OK,
		/// including the interval rejection text, and ChartPeriodInfo then holds the last accepted
		/// period. All other keys are ignored.
		/// </summary>
		private void SelectChartPeriodDialog_KeyUp(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape) 
			{
				DialogResult = DialogResult.Cancel;
                Close();
				return;
			}
			
			if(e.KeyCode != Keys.Enter) return;

			if (string.IsNullOrEmpty(lblPeriodText.Text) || lblPeriodText.Text == _toolTipOkText)
                DialogResult = DialogResult.Cancel;
            else
                DialogResult = DialogResult.OK;

			Close();
		}

		/// <summary>
		/// Clicking outside the dialog cancels it unless a result was already set. It then clears
		/// the cache, so the next Instance call builds a new dialog with fresh arguments.
		/// </summary>
		private void SelectChartPeriodDialog_LostFocus(object sender, EventArgs e)
		{
			if (DialogResult == DialogResult.None)
				DialogResult = DialogResult.Cancel;
            Close();
			_instance = null;
		}

		/// <summary>
		/// Fills the client area with a vertical gradient between the two theme colours captured in
		/// the constructor, then draws the border.
		/// </summary>
		private void SelectChartPeriodDialog_Paint(object sender, PaintEventArgs e)
		{
			using(var brush = new LinearGradientBrush(new Point(this.ClientRectangle.X, this.ClientRectangle.Top), new Point(this.ClientRectangle.X, this.ClientRectangle.Bottom), _bgColor1, _bgColor2))
			{				
				e.Graphics.FillRectangle(brush, this.ClientRectangle); 
			}

			using(var pen = new Pen(ObtaRia.Main.CurrentTheme.ChildForm_BorderColor))
			{
				// DrawRectangle paints one pixel beyond the given width and height, so subtracting
				// 1 keeps the right and bottom edges inside the client area.
				e.Graphics.DrawRectangle(pen,this.ClientRectangle.Location.X,this.ClientRectangle.Location.Y,
				                         this.ClientRectangle.Width -1, this.ClientRectangle.Height - 1);
			}
		}

		#endregion
		
		#region Dispose
		
		/// <summary>
		/// Disposes the designer container when disposing. The controls added in InitDesigner are
		/// in Controls, so the base Form disposal covers them.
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

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Sets a fixed 360x300 size and turns off automatic scaling, so the layout in InitDesigner
		/// works in unscaled pixels.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.None;
			this.Size = new Size(360, 300);
		}

		#endregion
	}
}
