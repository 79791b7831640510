/*
 * Lets the user pick an installed font family, one of its supported styles and a whole-number size
 * from 8 to 30, with a live preview of the choice. The constructor builds the controls, stacks
 * them in BuildUI, fills the family list in FillFonts and then sets the translated texts. Picking
 * a family refills the style combo. Changing the style or size updates the selection fields and
 * repaints the preview. Callers read CurrentFontFamily, CurrentStyle, BaseFontSize or SampleFont
 * after the dialog closes, and can preselect with SelectFont or hide the style and size rows with
 * ToggleFontOnlyMode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.TextTranslation;

namespace FenvoVo.Forms
{
	public class ChooseFontDialog : CustomControls.CustomDialogBox
	{
		#region Const Variables
		#endregion

		#region Private Variables
		private System.ComponentModel.Container components = null;
		internal System.Windows.Forms.Panel panel1;
		private FontFamily _selectedFontFamily;
		private FontStyle _selectedStyle;
		/// <summary>
		/// Preview size in points; FontAdjustement measures it as an offset from this starting
		/// value of 13.
		/// </summary>
		private float _baseFontSize = 13;
		private string _sampleText;

		/// <summary>
		/// List item whose Tag (a FontInfo) supplies the style array that cmboStyleSelectionChanged
		/// indexes into; it must be set before the combo raises a selection change.
		/// </summary>
		private CustomListBoxItem _selectedItem;
		private CustomLabel lblFontFamily;
		private CustomLabel lblStyle;
		private CustomLabel lblBaseFontSize;
		private CustomLabel lblSample;
		private CustomComboBox cmboStyles;
		private System.Windows.Forms.Label sampleImage;
		private CustomListBox customListBox1;
		private CustomButton btnOk;
		private CustomButton btnCancel;
		private CustomNumericUpDown _numericTextBox;
		/// <summary>
		/// Record which rows are laid out as visible so the Show… setters only move controls when
		/// the requested state really changes.
		/// </summary>
		private bool _showFontFamilyControls = true;
		private bool _showFontOtherControl = true;
		#endregion

		#region Overridden Methods

		protected override void Dispose(bool disposing)
		{
			try
			{
				// Disposes the container before the base class; the finally block makes sure
				// base.Dispose runs even if that throws.
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Subscribes to events on controls the constructor has already created, so it must run
		/// after those fields are assigned. It then places panel1, which BuildUI later moves and
		/// fills with the font list.
		/// </summary>
		void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.customListBox1.ItemSelected += new CustomControls.CustomListBox.ItemActionEventHandler(LIstItemSelected);
			this.cmboStyles.ComboBox_SelectedIndexChanged += new CustomControls.ComboBox.CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(cmboStyleSelectionChanged);
			this._numericTextBox.ValueChanged += new EventHandler(numaricValueChanged);
			this.sampleImage.Paint += new PaintEventHandler(PaintSample);
			this.btnOk.Click += new System.EventHandler(btnOkClicked);
			this.btnCancel.Click += new System.EventHandler(btnCancelClicked);
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.WindowFrame;
			this.panel1.Location = new System.Drawing.Point(12, 12);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(238, 250);
			this.panel1.TabIndex = 0;
			// 
			// frmChooseFontDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(262, 439);
			this.Controls.Add(this.panel1);
			this.Name = "frmChooseFontDialog";
			this.Text = "Choose Font";
			this.ResumeLayout(false);
		}
		#endregion

		#region Public Properties
		public FontFamily CurrentFontFamily
		{
			get
			{
				return _selectedFontFamily;
			}
			set
			{
				if (!Object.Equals(value, _selectedFontFamily))
				{
					_selectedFontFamily = value;
				}
			}
		}

		public FontStyle CurrentStyle
		{
			get
			{
				return _selectedStyle;
			}
			set
			{
				_selectedStyle = value;
			}
		}

		public float BaseFontSize
		{
			get
			{
				return _baseFontSize;
			}
			set
			{
				_baseFontSize = value;
				// Truncates to an integer for the spinner, so a size of 12.5 shows as 12.
				_numericTextBox.NumValue = (int)_baseFontSize;
			}
		}

		/// <summary>
		/// Size expressed as a signed offset from 13. For example, a size of 15 reads as 2, and
		/// setting -3 gives a size of 10.
		/// </summary>
		public int FontAdjustement
		{
			get
			{
				return (int)(_baseFontSize - 13);
			}
			set
			{
				_baseFontSize = 13 + value;
				_numericTextBox.NumValue = (int)_baseFontSize;
			}
		}

		public Font SampleFont
		{
			get
			{
				// Builds a new Font from the current family, size and style on every read, so each
				// caller owns the object it receives.
				return new Font(_selectedFontFamily, _baseFontSize, _selectedStyle);
			}
		}

		public string SampleText
		{
			get
			{
				return _sampleText;
			}
			set
			{
				_sampleText = value;
			}
		}
		public string OkButtonText
		{
			get
			{
				return btnOk.Text;
			}
			set
			{
				btnOk.Text = value;
			}
		}
		public string CancelButtonText
		{
			get
			{
				return btnCancel.Text;
			}
			set
			{
				btnCancel.Text = value;
			}
		}
		public string FontFamilyLabelText
		{
			get
			{
				return lblFontFamily.Text;
			}
			set
			{
				lblFontFamily.Text = value;
			}
		}
		public string FontStyleLabelText
		{
			get
			{
				return lblStyle.Text;
			}
			set
			{
				lblStyle.Text = value;
			}
		}
		public string FontBaseSizeText
		{
			get
			{
				return lblBaseFontSize.Text;
			}
			set
			{
				lblBaseFontSize.Text = value;
			}
		}
		public string SampleLabelText
		{
			get
			{
				return lblSample.Text;
			}
			set
			{
				lblSample.Text = value;
			}
		}

		

		#endregion

		#region Constructor, Destructor

		public ChooseFontDialog()
		{
			_sampleText = "AaBbCcDdRrTtWwXxZz";
			lblFontFamily = new CustomControls.CustomLabel();
			lblStyle = new CustomControls.CustomLabel();
			lblBaseFontSize = new CustomControls.CustomLabel();
			lblSample = new CustomControls.CustomLabel();
			cmboStyles = new CustomControls.ComboBox.CustomComboBox(null);
			sampleImage = new System.Windows.Forms.Label();
			customListBox1 = new CustomControls.CustomListBox();
			btnOk = new CustomControls.CustomButton.CustomButton();
			btnCancel = new CustomControls.CustomButton.CustomButton();
			_numericTextBox = new CustomControls.CustomNumericUpDown();
			// Both flags start true because BuildUI lays out every row; the Show… setters compare
			// against these values.
			_showFontFamilyControls = true;
			_showFontOtherControl = true;

			_baseFontSize = 13;
			// Must follow the control constructions above, because InitializeComponent wires
			// events on those objects.
			InitializeComponent();

			this.IsResizable = false;
			this.ShowMaxButton = false;
			this.ShowMinButton = false;
			this.ShowCloseButton = false;

			// BuildUI runs before FillFonts so the list box is already docked in panel1 when the
			// items are added.
			BuildUI();
			FillFonts();
			RightToLeft = Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
			SetControlsText();
		}


		private void BuildUI()
		{
			this.IsResizable = false;

			// Stacks the rows top to bottom, each one placed from the previous control's position
			// plus a small gap. Because AutoSize labels are measured before their text is set, the
			// spacing depends on that initial size.
			customListBox1.Dock = DockStyle.Fill;
			panel1.Controls.Add(customListBox1);


			lblFontFamily.AutoSize = true;
			lblFontFamily.BackColor = Color.Transparent;
			lblFontFamily.Location = new Point(panel1.Location.X, 40);
			Controls.Add(lblFontFamily);

			// Moves the font list so it sits under its label and 5 pixels further right.
			panel1.Location = new Point(lblFontFamily.Location.X + 5, lblFontFamily.Bottom + 4);

			lblStyle.AutoSize = true;
			lblStyle.BackColor = Color.Transparent;
			lblStyle.Location = new Point(lblFontFamily.Left, panel1.Bottom + 10);
			Controls.Add(lblStyle);

			cmboStyles.Width = panel1.Width;
			cmboStyles.Height = 25;
			cmboStyles.Location = new Point(panel1.Left, lblStyle.Location.Y + lblStyle.Height + 4);
			Controls.Add(cmboStyles);

			lblBaseFontSize.AutoSize = true;
			lblBaseFontSize.BackColor = Color.Transparent;
			lblBaseFontSize.Location = new Point(lblFontFamily.Left, cmboStyles.Location.Y + cmboStyles.Height + 10);
			Controls.Add(lblBaseFontSize);

			_numericTextBox.Width = panel1.Width;
			_numericTextBox.Height = 25;
			// The spinner limits sizes to 8–30 and starts at 13, matching _baseFontSize.
			_numericTextBox.MaxValue = 30;
			_numericTextBox.NumValue = 13;
			_numericTextBox.MinValue = 8;
			_numericTextBox.Location = new Point(panel1.Left, lblBaseFontSize.Location.Y + lblBaseFontSize.Height + 4);
			Controls.Add(_numericTextBox);

			lblSample.AutoSize = true;
			lblSample.BackColor = Color.Transparent;
			lblSample.Location = new Point(lblFontFamily.Location.X, _numericTextBox.Location.Y + _numericTextBox.Height + 10);
			Controls.Add(lblSample);

			sampleImage.AutoSize = false;
			sampleImage.Location = new Point(cmboStyles.Location.X, lblSample.Location.Y + lblSample.Height + 4);
			sampleImage.Width = cmboStyles.Width;
			sampleImage.Height = 40;
			sampleImage.BackColor = Color.Transparent;
			Controls.Add(sampleImage);

			btnOk.Location = new Point(sampleImage.Location.X, sampleImage.Bottom + 22);
			btnOk.AutoSize = false;
			// Splits the preview width between two buttons with a 6-pixel gap; with a 238-pixel
			// width each button is 116 wide, and 116 + 6 + 116 = 238.
			btnOk.Width = (sampleImage.Width) / 2 - 3;
			btnOk.Height = 25;
			Controls.Add(btnOk);

			btnCancel.Location = new Point(btnOk.Right + 6, btnOk.Location.Y);
			btnCancel.Width = btnOk.Width;
			btnCancel.Height = btnOk.Height;
			Controls.Add(btnCancel);

			// Sizes the dialog to fit the buttons at the bottom and the list panel plus a 20-pixel
			// margin at the right.
			Height = btnOk.Bottom + 10;
			Width = panel1.Location.X + panel1.Width + 20;
		}

		void FillFonts()
		{

			// Families with no supported styles are skipped, so every item's FontInfo has at least
			// one style and index 0 is always valid.
			FontFamily[] fonts = FontUtils.GetAllInstalledFonts();
			foreach (FontFamily fontFamily in fonts)
			{
				FontStyle[] supportedStyles = FontUtils.GetAllSupportedStyles(fontFamily);
				if (supportedStyles.Length == 0)
				{
					continue;
				}
				CustomListBoxItem item = new CustomListBoxItem();
				item.Text = fontFamily.Name.Trim();
				item.Font = new Font("Microsoft San Serif", 10f, supportedStyles[0]);
				item.Tag = new FontInfo(fontFamily, supportedStyles);
				customListBox1.Items.Add(item);

				// At construction no family is set yet, so the first family that is kept becomes
				// the default, using its first supported style.
				if (_selectedFontFamily == null) //just for default
				{
					_selectedFontFamily = fontFamily;
					_selectedStyle = supportedStyles[0];

					_selectedItem = item;
				}
			}
			customListBox1.SelectedItem = _selectedItem;
			customListBox1.RepositionItems();


			customListBox1.Focus();
		}

		void SetControlsText()
		{
			// Each translation key is passed together with its own index.
			TitleText = TcTextTranslation.ArabizingFormText("IDS_SELECTFONT", 0);
			FontFamilyLabelText = TcTextTranslation.ArabizingFormText("IDS_FONTFAMILY", 1);
			FontStyleLabelText = TcTextTranslation.ArabizingFormText("IDS_FONTSTYLE", 2);
			SampleLabelText = TcTextTranslation.ArabizingFormText("IDS_SAMPLE", 3);
			OkButtonText = TcTextTranslation.ArabizingFormText("IDSM_OK", 4);
			CancelButtonText = TcTextTranslation.ArabizingFormText("IDSM_CANCEL", 5);
			SampleText = TcTextTranslation.ArabizingFormText("IDSM_FONTSAMPLE", 6);
			FontBaseSizeText = TcTextTranslation.ArabizingFormText("IDS_FONTSIZEADJUSTMENT", 7);
		}
		/// <summary>
		/// When hidden, the style label and combo trade places with the sample label and preview,
		/// which moves the preview up into the freed row. The buttons and the dialog height then
		/// shrink by the distance the sample label moved. Showing the row swaps the positions back
		/// and grows the dialog by the same amount.
		/// </summary>
		private bool ShowFontFamilyControls
		{
			get
			{
				return _numericTextBox.Visible;
			}
			set
			{
				if (value && !_showFontFamilyControls)
				{
					lblStyle.Visible = true;
					cmboStyles.Visible = true;

					Point top = lblSample.Location;
					lblSample.Location = lblStyle.Location;
					lblStyle.Location = top;

					Point btm = sampleImage.Location;
					sampleImage.Location = cmboStyles.Location;
					cmboStyles.Location = btm;

					// Calculated after the swap, as the distance between the preview's new
					// position and the sample label's old one.
					int moveDownby = Math.Abs(sampleImage.Location.Y - top.Y);
					btnOk.Location = new Point(btnOk.Location.X, btnOk.Location.Y + moveDownby);
					btnCancel.Location = new Point(btnCancel.Location.X, btnCancel.Location.Y + moveDownby);
					Height += moveDownby;
				}
				else if (!value && _showFontFamilyControls)
				{
					lblStyle.Visible = false;
					cmboStyles.Visible = false;

					Point top = lblSample.Location;
					lblSample.Location = lblStyle.Location;
					lblStyle.Location = top;

					Point btm = sampleImage.Location;
					sampleImage.Location = cmboStyles.Location;
					cmboStyles.Location = btm;

					int MoveUpby = Math.Abs(lblSample.Location.Y - top.Y);
					btnOk.Location = new Point(btnOk.Location.X, btnOk.Location.Y - MoveUpby);
					btnCancel.Location = new Point(btnCancel.Location.X, btnCancel.Location.Y - MoveUpby);

					Height -= MoveUpby;
				}
				_showFontFamilyControls = value;
			}
		}
		/// <summary>
		/// Hides or shows the size label and spinner by swapping their positions with the sample
		/// label and preview, using the same row-swapping pattern as ShowFontFamilyControls.
		/// </summary>
		private bool ShowFontOtherControls
		{
			get
			{
				return _numericTextBox.Visible;
			}
			set
			{
				if (value && !_showFontOtherControl)
				{
					lblBaseFontSize.Visible = true;
					_numericTextBox.Visible = true;

					Point top = lblSample.Location;
					lblSample.Location = lblBaseFontSize.Location;
					lblBaseFontSize.Location = top;

					Point btm = sampleImage.Location;
					sampleImage.Location = _numericTextBox.Location;
					_numericTextBox.Location = btm;

					int moveDownby = Math.Abs(sampleImage.Location.Y - top.Y);
					btnOk.Location = new Point(btnOk.Location.X, btnOk.Location.Y + moveDownby);
					btnCancel.Location = new Point(btnCancel.Location.X, btnCancel.Location.Y + moveDownby);
					Height += moveDownby;
				}
				else if (!value && _showFontOtherControl)
				{
					lblBaseFontSize.Visible = false;
					_numericTextBox.Visible = false;

					Point top = lblSample.Location;
					lblSample.Location = lblBaseFontSize.Location;
					lblBaseFontSize.Location = top;

					Point btm = sampleImage.Location;
					sampleImage.Location = _numericTextBox.Location;
					_numericTextBox.Location = btm;

					int MoveUpby = Math.Abs(lblSample.Location.Y - top.Y);
					btnOk.Location = new Point(btnOk.Location.X, btnOk.Location.Y - MoveUpby);
					btnCancel.Location = new Point(btnCancel.Location.X, btnCancel.Location.Y - MoveUpby);

					Height -= MoveUpby;
				}
				_showFontOtherControl = value;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// The dialog placement of controls changes to only show the font box. 
		/// The font style and font size settings are not shown.
		/// </summary>
		public void ToggleFontOnlyMode()
		{
			// When hiding, the size row is toggled before the style row; restoring runs in the
			// reverse order. Each swap works from where the previous one left lblSample and
			// sampleImage.
			if (_showFontOtherControl)
			{
				ShowFontOtherControls = !_showFontOtherControl;
				ShowFontFamilyControls = !_showFontFamilyControls;
			}
			else
			{
				ShowFontFamilyControls = !_showFontFamilyControls;
				ShowFontOtherControls = !_showFontOtherControl;
			}
		}
		#endregion

		#region Event Handling

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Mirroring is done on load, after BuildUI has set every position, so the mirrored
			// layout is based on the final coordinates.
			MirrorDialog();

			customListBox1.EnsureSelectedVisible();
		}

		private void MirrorDialog()
		{
			if (RightToLeft != RightToLeft.Yes)
			{
				return;
			}

			ControlMirroringUtils.MirrorChildren(this);
		}

		protected override void OnRightToLeftChanged(EventArgs e)
		{
			base.OnRightToLeftChanged(e);

			// Keeps the font list left-to-right whatever direction the dialog itself uses.
			customListBox1.RightToLeft = RightToLeft.No;
		}

		public void LIstItemSelected(object sender, FenvoVo.CustomControls.CustomListBox.ItemActionEventArgs e)
		{
			_selectedItem = e.Item;
			FontInfo fInfo = (FontInfo)e.Item.Tag;
			FontStyle[] supportedStyles = fInfo.SupportedStyles;

			_selectedFontFamily = fInfo.FontFamily;
			cmboStyles.Items.Clear();
			foreach (FontStyle style in supportedStyles)
			{
				cmboStyles.Items.Add(style.ToString());//add styles in combo's items
			}
			// Keeps the current style position if the new family has that many styles, otherwise
			// falls back to 0. For example, index 2 on a family with 2 styles becomes 0.
			cmboStyles.SelectedIndex = cmboStyles.SelectedIndex < 0 || cmboStyles.SelectedIndex >= supportedStyles.Length ? 0 : cmboStyles.SelectedIndex;
		}

		public void cmboStyleSelectionChanged(object sender, EventArgs e)
		{
			FontStyle[] fStyle = ((FontInfo)_selectedItem.Tag).SupportedStyles;
			// Relies on the combo items having been added in the same order as SupportedStyles in
			// LIstItemSelected.
			_selectedStyle = fStyle[cmboStyles.SelectedIndex]; //selectedStyle
			sampleImage.Invalidate();
		}

		public void numaricValueChanged(object sender, EventArgs e)
		{
			// Stores the spinner value as a whole number and repaints the preview at the new size.
			_baseFontSize = (int)_numericTextBox.NumValue; //adjustFontSize
			sampleImage.Invalidate();
		}

		public void PaintSample(object sender, PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			StringFormat format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.StringFormat, StringAlignment.Center, StringAlignment.Center);
			// The background is white at alpha 10, so the dialog behind it shows through. All
			// rectangles are one pixel smaller than the label so the right and bottom border edges
			// stay inside it.
			using (SolidBrush bgBrush = new SolidBrush(Color.FromArgb(10, Color.White)))
			e.Graphics.FillRectangle(bgBrush, new Rectangle(0, 0, sampleImage.Width - 1, sampleImage.Height - 1));
			using (SolidBrush sBrush = new SolidBrush(Color.DarkGray))
				e.Graphics.DrawString(_sampleText, SampleFont, sBrush, new RectangleF(0, 0, sampleImage.Width - 1, sampleImage.Height - 1), format);
			using (Pen borderPen = new Pen(Color.Gray, 1f))
			{
				borderPen.DashStyle = DashStyle.Dash;
				e.Graphics.DrawRectangle(borderPen, new Rectangle(0, 0, sampleImage.Width - 1, sampleImage.Height - 1));
			}
		}

		public void btnOkClicked(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		public void btnCancelClicked(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		#endregion

		protected class FontInfo
		{
			public FontFamily FontFamily;
			public FontStyle[] SupportedStyles;

			public FontInfo(FontFamily font, FontStyle[] supportedStyles)
			{

				FontFamily = font;
				SupportedStyles = supportedStyles;
			}
		}

		/// <summary>
		/// Matches by family only. If no listed family equals the font's family, nothing changes. A
		/// style the family does not support selects the family's first style.
		/// </summary>
		public void SelectFont(Font fnt)
		{
			CustomListBoxItem _fontItem = null;
			foreach (CustomListBoxItem item in customListBox1.Items)
			{
				if (object.Equals(((FontInfo)item.Tag).FontFamily, fnt.FontFamily))
				{
					_fontItem = item;
					break;
				}
			}
			if (_fontItem == null)
			{
				return;
			}
			customListBox1.SelectedItem = _fontItem;
			int _selectedIndex = Array.IndexOf(((FontInfo)_fontItem.Tag).SupportedStyles, fnt.Style);
			cmboStyles.SelectedIndex = _selectedIndex == -1 ? 0 : _selectedIndex;
			customListBox1.EnsureSelectedVisible();
		}

	}
}
