/*
 * Draws a 30-pixel-high rounded strip that either invites the user to add a note for the company
 * or shows the existing note's text in that note's colors. A double-buffered panel fills the
 * control and receives all paint and mouse events. Painting uses the theme colors, font and icon
 * captured in the constructor. Clicking anywhere opens a modal note editor for CompanySymbol, and
 * on OK it reloads Note from the notes service and repaints. When a note exists, hovering its icon
 * shows a tooltip below it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Common;
using Common.ServerLogger;

using FenvoVo.CustomControls;

using TickerChartLive.Services;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;

namespace TickerChartLive.Views.Controls.DetailedQuote
{
    public class DetailedQuoteCompanyAddNotesControl : UserControl
	{
		#region Data Members

		private string _companySymbol;
		private Services.Notes.cls_NoteInfo _note;
		private Color _backColor;
		private Image _icon;
		private Font _textFont;
		/// <summary>
		/// Translated label drawn when there is no note.
		/// </summary>
		private string _addNotes;
		private Color _foreColor;
		/// <summary>
		/// Translated tooltip text, shown only while a note exists and the pointer is over
		/// _noteRect.
		/// </summary>
		private string _tooltipText;
		private DoubleBufferPanel _panel;
		/// <summary>
		/// Hit area written by each paint: the icon plus the label when there is no note, or just
		/// the icon when there is one. Mouse moves test against it, so it stays empty until the
		/// first paint.
		/// </summary>
		private Rectangle _noteRect;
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
			}
		}

		/// <summary>
		/// Setting Note does not repaint by itself; the click handler calls Invalidate after
		/// assigning it.
		/// </summary>
		public Services.Notes.cls_NoteInfo Note
		{
			get
			{
				return _note;
			}
			set
			{
				_note = value;
			}
		}

		#endregion

		#region Constructor

		public DetailedQuoteCompanyAddNotesControl()
		{
			_backColor = ObtaRia.Main.CurrentTheme.AddNoteBackColor;
			_icon = ObtaRia.Main.CurrentTheme.NoteIcon;
			_textFont = ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont;
			_addNotes = TcTextTranslation.ArabizingFormText(TextTranslationConstants.ChartAddNote , 21);
			_foreColor = ObtaRia.Main.CurrentTheme.AddNoteForeColor;
			_tooltipText = TcTextTranslation.ArabizingFormText(TextTranslationConstants.ChartOpenNoteEditor , 22);
			
			Height = 30;

			// User painting with double buffering lets the strip and its transparent back color
			// redraw on every mouse move without flicker.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			InitializeComponent();

			InitDesinger();
		}

		#endregion

		#region Designer

		private void InitDesinger()
		{
			_panel = new DoubleBufferPanel();
			_panel.SuspendLayout();

			this.SuspendLayout();

			_panel.BackColor = System.Drawing.Color.Transparent;
			// Because the panel fills the control, the paint code can use this control's
			// ClientRectangle as the drawing area.
			_panel.Dock = System.Windows.Forms.DockStyle.Fill;
			_panel.Paint += PnlMain_Paint;
			_panel.MouseClick += CompanyAddNotesControl_MouseClick;
			_panel.MouseMove += PnlMain_MouseMove;
			_panel.MouseLeave += PnlMain_MouseLeave;
			
            Controls.Add(_panel);
			_panel.ResumeLayout(false);
			ResumeLayout(false);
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

		#region Event Handler

		private void PnlMain_Paint(object sender, PaintEventArgs e)
		{
			// The caller's smoothing mode is saved here and restored in finally, even if drawing
			// throws.
			SmoothingMode sm = e.Graphics.SmoothingMode;
			try
			{
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				
				using (System.Drawing.Drawing2D.GraphicsPath path = DrawingUtils.RoundedRectangle(ClientRectangle, 5, 2))
				{
					Color spanBackColor;
					if (Note != null)
					{
						// An existing note's back color is drawn at alpha 100 of 255, so the strip
						// is a translucent tint of that color.
						spanBackColor = Color.FromArgb(100, Note.BackColor);
					}
					else
					{
						spanBackColor = _backColor;
					}

					using (SolidBrush BackColorSpan = new SolidBrush(spanBackColor))
					{
						e.Graphics.FillPath(BackColorSpan, path);
					}
				}

				StringFormat stringFormatLeft = null;
				if (GlobalFlags.IsArabic)
				{
					stringFormatLeft = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.WrappingTextAvoidInheritance, StringAlignment.Near, StringAlignment.Center,
				                                                    StringFormatFlags.DirectionRightToLeft);
				}
				else
				{
					stringFormatLeft = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.WrappingTextAvoidInheritance, StringAlignment.Near, StringAlignment.Center);
				}

				if (Note == null)
				{
					SizeF TextSize = e.Graphics.MeasureString(_addNotes, _textFont);
					// Icon and label are centred as one block. With client width 200, label width
					// 80.3 and icon width 16, totalWidth is 97 and the icon starts at 100 - 48 =
					// 52, because integer division drops the half pixel. The label then starts 5
					// pixels after the icon.
					int totalWidth = (int)Math.Ceiling(TextSize.Width + _icon.Width);
					Rectangle noteImgRect = new Rectangle(ClientRectangle.X + ClientRectangle.Width / 2 - totalWidth / 2, ClientRectangle.Height / 2 - _icon.Height / 2, _icon.Width, _icon.Height);
					noteImgRect = DrawingUtils.rtl(GlobalFlags.IsArabic, noteImgRect, ClientRectangle);
					e.Graphics.DrawImage(_icon, noteImgRect);
					RectangleF txtNotes = new RectangleF(noteImgRect.Right + 5, ClientRectangle.Top, TextSize.Width, ClientRectangle.Height);
					txtNotes = DrawingUtils.rtl(GlobalFlags.IsArabic, txtNotes, noteImgRect);
					using (SolidBrush BackColorSpan = new SolidBrush(_foreColor))
					{
						TextUtils.DrawString(e.Graphics, _addNotes, _textFont, BackColorSpan, txtNotes, stringFormatLeft, false);
					}
					_noteRect = Rectangle.Union(noteImgRect, Rectangle.Round(txtNotes));
				}
				else
				{
					// A note carries its own text size, so each paint builds a new font from the
					// theme's normal font name.
					Font DynamicSizeNormalFont = new Font(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont.Name, Note.TextSize);
					// With a note, the icon sits 5 pixels in from the right edge. The text area
					// starts at X + 5 and is the client width minus the icon width.
					Rectangle noteImgRect = new Rectangle(ClientRectangle.Right - _icon.Width - 5, ClientRectangle.Height / 2 - _icon.Height / 2, _icon.Width, _icon.Height);
					noteImgRect = DrawingUtils.rtl(GlobalFlags.IsArabic, noteImgRect, ClientRectangle);
					e.Graphics.DrawImage(_icon, noteImgRect);
					RectangleF txtNotes = new RectangleF(ClientRectangle.X + 5, ClientRectangle.Top, ClientRectangle.Width - _icon.Width, ClientRectangle.Height);
					using (SolidBrush BackColorSpan = new SolidBrush(Note.ForeColor))
					{
						TextUtils.DrawString(e.Graphics, Note.NoteText, DynamicSizeNormalFont, BackColorSpan, txtNotes, stringFormatLeft, false);
					}
					_noteRect = noteImgRect;
				}
			}
			catch (Exception ex)
			{
				// Any drawing error is logged and not thrown, which can leave the strip partly
				// drawn instead of failing the paint.
				ServerLogger.Instance.LogError(ex);
			}
			finally
			{
				e.Graphics.SmoothingMode = sm;
			}
		}

		private void CompanyAddNotesControl_MouseClick(object sender, MouseEventArgs e)
		{
			// The dialog is modal, so Note is refreshed only after it closes, and only on OK;
			// cancelling leaves the current note and drawing as they are.
			Views.Dialogs.Notes.AddEditNoteDialog addNoteDialg = new TickerChartLive.Views.Dialogs.Notes.AddEditNoteDialog(CompanySymbol);
			addNoteDialg.StartPosition = FormStartPosition.CenterScreen;
			if (addNoteDialg.ShowDialog() == DialogResult.OK)
			{
				Note = TickerChartLive.Services.Notes.NotesService.Manager.GetNote(CompanySymbol);
				Invalidate();
			}
		}

		private void PnlMain_MouseMove(object sender, MouseEventArgs e)
		{
			if (!_isFocustMouse)
			{
				_isFocustMouse = true;
			}
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			// The tooltip is centred horizontally under _noteRect and placed 5 pixels below it,
			// using the tooltip's own width.
			if (_noteRect.Contains(e.Location) && Note != null)
			{
				FenvoVo.ToolTips.CustomTextToolTip.Instance.ToolTipText = this._tooltipText;
				FenvoVo.ToolTips.ToolTipService.Instance.Show(FenvoVo.ToolTips.CustomTextToolTip.Instance, this, this.PointToScreen(new Point(_noteRect.X + _noteRect.Width / 2 - FenvoVo.ToolTips.CustomTextToolTip.Instance.Width / 2, _noteRect.Bottom + 5)));
			}
			// Every move repaints the strip, even when nothing else changed.
			Invalidate();
		}

		private void PnlMain_MouseLeave(object sender, EventArgs e)
		{
			if (_isFocustMouse)
			{
				_isFocustMouse = false;
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
			Invalidate();
			// Leaving the panel hides the custom text tooltip whether or not it was shown.
			FenvoVo.ToolTips.ToolTipService.Instance.Hide(FenvoVo.ToolTips.ToolTipType.CustomText);
		}

		#endregion
	}
}
