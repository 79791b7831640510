/*
 * Combines a country-code combo box, a separator label and a mobile-number text box into one
 * input. It exposes the chosen code, the trimmed number and a combined form. The constructor
 * builds the children, sets the placeholder, mirrors positions for Arabic, fills the codes and
 * selects the first one, then hooks SizeChanged to re-place the children. Input is filtered twice:
 * KeyPress blocks non-digits and keys past a code-dependent limit, and TextChanged rewrites the
 * text as cleaned English digits. IsValidMobileNumber builds a full number and passes it to
 * ValidatorUtils.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.TextTranslation;
using NumberFormatter = Common.FormattingValuesUtilsForLive;
namespace TickerChartLive.Views.Controls.CountryCodeAndMobileNumber
{
	public class CountryCodeAndMobileNumberControl : UserControl
	{
		/// <summary>
		/// When true, the combo box is disabled, so the user cannot change the code away from the
		/// selected item.
		/// </summary>
		private bool isSaudiNumberOnly;
		private CustomComboBox cmbCountryCode;
		private CustomLabel lblSeparator;
		private CustomTextBox txtMobileNumber;
		private IContainer components;
		/// <summary>
		/// Relies on an item being selected, which FillAvailableCountryCodes ensures at
		/// construction; a null selection would throw here.
		/// </summary>
		public string CountryCode
		{
			get
			{
				return ((ExtendedComboBoxItem)this.cmbCountryCode.SelectedItem).ItemValue;
			}
		}
		public string MobileNumber
		{
			get
			{
				return this.txtMobileNumber.Text.Trim();
			}
		}
		/// <summary>
		/// For one fixed code value the bare number is returned. Any other code is joined with the
		/// number through a format string.
		/// </summary>
		public string MobileNumberWithCountryCode
		{
			get
			{
				string countryCode = ((ExtendedComboBoxItem)this.cmbCountryCode.SelectedItem).ItemValue;
				string mobileNumber = this.MobileNumber;
				if (countryCode != ResponseText.StringDecoder.tE1kD1vbB(-390272926 ^ -390229942))
				{
					mobileNumber = string.Format(ResponseText.StringDecoder.tE1kD1vbB(~92743403 ^ -92679162), countryCode, this.MobileNumber);
				}
				return mobileNumber;
			}
		}
		/// <summary>
		/// Setter only: the assigned value is ignored, and any assignment just focuses the text
		/// box.
		/// </summary>
		public bool FoucsMobile
		{
			set
			{
				this.txtMobileNumber.Focus();
			}
		}
		/// <summary>
		/// InitDesign must run before the next three calls, because it creates the children they
		/// use. SizeChanged is attached last because its handler dereferences those children.
		/// </summary>
		public CountryCodeAndMobileNumberControl(bool isSaudiNumberOnlyAllowed = false, bool showMobileDefaultText = true)
		{
			ModuleBootstrap.AppBootstrap.adtl();
			this.isSaudiNumberOnly = isSaudiNumberOnlyAllowed;
			this.showMobileDefaultText = showMobileDefaultText;
			this.InitializeComponent();
			this.InitDesign();
			this.SetControlsText();
			this.UpdateLayout();
			this.FillAvailableCountryCodes();
			this.SizeChanged += this.CountryCodeAndMobileNumberControl_SizeChanged;
		}
		private void InitDesign()
		{
			this.cmbCountryCode = new CustomComboBox(null);
			this.lblSeparator = new CustomLabel();
			this.txtMobileNumber = new CustomTextBox();
			base.SuspendLayout();
			this.cmbCountryCode.BackColor = Color.Transparent;
			this.cmbCountryCode.Location = new Point(0, 0);
			// Children sit left to right: the combo is 118 wide at x 0, the separator spans 118 to
			// 130, and the text box starts at 131.
			this.cmbCountryCode.Size = new Size(118, 23);
			this.cmbCountryCode.NonResizableFont = true;
			this.cmbCountryCode.Enabled = !this.isSaudiNumberOnly;
			this.lblSeparator.AutoSize = false;
			this.lblSeparator.BackColor = Color.Transparent;
			this.lblSeparator.Location = new Point(this.cmbCountryCode.Right, 0);
			this.lblSeparator.Size = new Size(12, 26);
			this.lblSeparator.Text = ResponseText.StringDecoder.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508568961);
			this.lblSeparator.TextAlign = ContentAlignment.MiddleCenter;
			this.lblSeparator.NonResizableFont = true;
			this.lblSeparator.TabStop = false;
			this.txtMobileNumber.HideSelection = true;
			this.txtMobileNumber.Location = new Point(this.lblSeparator.Right + 1, 1);
			this.txtMobileNumber.Size = new Size(99, 21);
			this.txtMobileNumber.NonResizableFont = true;
			// KeyPress sees only typed keys, while TextChanged fires on any text change, including
			// pasted or assigned text.
			this.txtMobileNumber.TextBox_TextChanged += this.TxtMobileNumber_TextChanged;
			this.txtMobileNumber.TextBox_KeyPress += this.TxtMobileNumber_KeyPress;
			base.Controls.Add(this.cmbCountryCode);
			base.Controls.Add(this.lblSeparator);
			base.Controls.Add(this.txtMobileNumber);
			base.ResumeLayout(false);
		}
		// False leaves the mobile box without its placeholder text.
		private readonly bool showMobileDefaultText;
		private void SetControlsText()
		{
			if (this.showMobileDefaultText)
				this.txtMobileNumber.DefaultText = TcTextTranslation.ArabizingFormText(ResponseText.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 18987572), 16);
		}
		/// <summary>
		/// For Arabic only, each child's X position is mirrored inside the control. With a width of
		/// 230, the combo at x 0 and 118 wide moves to 230 - 118 - 0 = 112. A second call would
		/// mirror the children back, so callers first reset the positions to left-to-right.
		/// </summary>
		private void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			IEnumerator enumerator = base.Controls.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Control control = (Control)enumerator.Current;
					control.Location = new Point(base.Width - control.Size.Width - control.Location.X, control.Location.Y);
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
		/// <summary>
		/// Adds nine items, each pairing a code value with translated display text, then selects
		/// index 0.
		/// </summary>
		private void FillAvailableCountryCodes()
		{
			this.cmbCountryCode.Items.Clear();
			this.cmbCountryCode.Items.Add(new ExtendedComboBoxItem(ResponseText.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 329550918), TcTextTranslation.ArabizingFormText(ResponseText.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8002599), 45)));
			this.cmbCountryCode.Items.Add(new ExtendedComboBoxItem(ResponseText.StringDecoder.tE1kD1vbB(-2063618334 ^ -2063673696), TcTextTranslation.ArabizingFormText(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996385249), 51)));
			this.cmbCountryCode.Items.Add(new ExtendedComboBoxItem(ResponseText.StringDecoder.tE1kD1vbB(-618471139 ^ -618423981), TcTextTranslation.ArabizingFormText(ResponseText.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484764818), 38)));
			this.cmbCountryCode.Items.Add(new ExtendedComboBoxItem(ResponseText.StringDecoder.tE1kD1vbB(-1755728575 ^ -1755788005), TcTextTranslation.ArabizingFormText(ResponseText.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484764818), 44)));
			this.cmbCountryCode.Items.Add(new ExtendedComboBoxItem(ResponseText.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549749386), TcTextTranslation.ArabizingFormText(ResponseText.StringDecoder.tE1kD1vbB(-850146419 ^ -850165693), 31)));
			this.cmbCountryCode.Items.Add(new ExtendedComboBoxItem(ResponseText.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 561961724), TcTextTranslation.ArabizingFormText(ResponseText.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408489434), 37)));
			this.cmbCountryCode.Items.Add(new ExtendedComboBoxItem(ResponseText.StringDecoder.tE1kD1vbB(~92743403 ^ -92692120), TcTextTranslation.ArabizingFormText(ResponseText.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8002599), 42)));
			this.cmbCountryCode.Items.Add(new ExtendedComboBoxItem(ResponseText.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280054895), TcTextTranslation.ArabizingFormText(ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67839318), 30)));
			this.cmbCountryCode.Items.Add(new ExtendedComboBoxItem(ResponseText.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102868408), TcTextTranslation.ArabizingFormText(ResponseText.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833901253), 20)));
			this.cmbCountryCode.SelectedIndexWithoutEvetns = 0;
		}
		/// <summary>
		/// Unlike MobileNumberWithCountryCode, this strips leading '+' characters from the code and
		/// uses its own format string. One fixed code value passes the bare number through.
		/// </summary>
		public bool IsValidMobileNumber()
		{
			string countryCode = ((ExtendedComboBoxItem)this.cmbCountryCode.SelectedItem).ItemValue;
			string mobileNumber = this.txtMobileNumber.Text.Trim();
			string fullNumber = mobileNumber;
			if (countryCode != ResponseText.StringDecoder.tE1kD1vbB(-235736382 ^ -235697430))
			{
				fullNumber = string.Format(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169327286), countryCode.TrimStart(new char[]
				{
					'+'
				}), mobileNumber);
			}
			return ValidatorUtils.IsValidMobileNumberWithCountryCode(fullNumber);
		}
		private void TxtMobileNumber_TextChanged(object sender, EventArgs e)
		{
			// Empty text and the placeholder text are left alone.
			if (this.MobileNumber.Length > 0 && this.MobileNumber != this.txtMobileNumber.DefaultText)
			{
				int limit;
				// One code value allows 13 characters; every other code allows 10.
				if (this.CountryCode == ResponseText.StringDecoder.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457653228))
				{
					limit = 13;
				}
				else
				{
					limit = 10;
				}
				// Keeps only digits, in English form. More than the limit is cut to the limit, so
				// 15 digits with a limit of 10 keep the first 10. Then one leading digit equal to
				// a fixed value is dropped.
				string digits = NumberFormatter.Instance.GetNumbers(this.MobileNumber);
				digits = NumberFormatter.Instance.ToEnglishNumbers(digits);
				if (digits.Length + 1 > limit)
				{
					digits = digits.Substring(0, limit);
				}
				if (digits.Length > 0 && digits.Substring(0, 1) == ResponseText.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 18989468))
				{
					digits = digits.Substring(1);
				}
				this.txtMobileNumber.Text = digits;
			}
		}
		/// <summary>
		/// Control keys such as backspace always pass. Non-digits are blocked, and any non-control
		/// key is blocked once the text reaches the limit: with a limit of 10 and 10 characters
		/// present, the eleventh key is rejected.
		/// </summary>
		private void TxtMobileNumber_KeyPress(object sender, KeyPressEventArgs e)
		{
			int limit;
			if (this.CountryCode == ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -570961334))
			{
				limit = 13;
			}
			else
			{
				limit = 10;
			}
			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
			}
			if (!char.IsControl(e.KeyChar) && this.txtMobileNumber.Text.Length + 1 > limit)
			{
				e.Handled = true;
			}
		}
		private void CountryCodeAndMobileNumberControl_SizeChanged(object sender, EventArgs e)
		{
			// The factor this.Width / base.Width equals one, so the combo and separator keep their
			// widths while the combo's height follows the control. The text box takes the rest: at
			// a width of 230, 230 - 118 - 12 - 1 = 99.
			this.cmbCountryCode.Size = new Size(this.cmbCountryCode.Width * this.Width / base.Width, base.Height - 1);
			this.lblSeparator.Size = new Size(this.lblSeparator.Width * this.Width / base.Width, this.lblSeparator.Height);
			this.txtMobileNumber.Size = new Size(base.Width - this.cmbCountryCode.Width - this.lblSeparator.Width - 1, base.Height - 2);
			// Positions are reset left to right before UpdateLayout, so the Arabic mirroring
			// starts from a known layout each time.
			this.cmbCountryCode.Location = new Point(0, this.cmbCountryCode.Top);
			this.lblSeparator.Location = new Point(this.cmbCountryCode.Right, this.lblSeparator.Top);
			this.txtMobileNumber.Location = new Point(this.lblSeparator.Right + 1, this.txtMobileNumber.Top);
			this.UpdateLayout();
		}
		public void SetMobile(string mobile)
		{
			// Null or empty input leaves the existing text unchanged.
			if (!string.IsNullOrEmpty(mobile))
			{
				this.txtMobileNumber.Text = mobile;
			}
		}
		/// <summary>
		/// Selects the first item whose value equals the given code. An unknown code leaves the
		/// selection as it was.
		/// </summary>
		public void SetSelectedCountry(string countryCode)
		{
			IEnumerator enumerator = this.cmbCountryCode.Items.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					ExtendedComboBoxItem extendedComboBoxItem = (ExtendedComboBoxItem)enumerator.Current;
					if (!(extendedComboBoxItem.ItemValue != countryCode))
					{
						this.cmbCountryCode.SelectedItemWithoutEvents = extendedComboBoxItem;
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
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Only the container and the 230 by 25 default size are set here; the children come later
		/// from InitDesign.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
			base.Size = new Size(230, 25);
		}
	}
}
