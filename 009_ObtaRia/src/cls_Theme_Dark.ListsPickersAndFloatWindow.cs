using System.Drawing;

namespace ObtaRia
{
	/// <summary>
	/// Contains all the colors and the Images for a Dark Theme.
	/// </summary>
	public partial class cls_Theme_Dark : cls_Theme
	{
        #region ComboBox
        /// <summary>
        /// Every Color field here starts as the default Color value, Color.Empty, until something
        /// assigns it. Controls reading a setting before the theme is filled in get that empty
        /// colour, not a dark one.
        /// </summary>
        private Color comboBoxBackColorMouseHover;
        /// <summary>
        /// Each override returns exactly what was last stored. Callers holding a cls_Theme
        /// reference therefore see this class's values, not any value defined in the base.
        /// </summary>
        public override Color ComboBoxBackColorMouseHover
        {
            get { return this.comboBoxBackColorMouseHover; }
            // The setter stores the value as given, with no check and no change event. Controls
            // already drawn keep their old colour until they paint again.
            set { this.comboBoxBackColorMouseHover = value; }
        }
        /// <summary>
        /// The property name is used exactly as spelled, since it must match the member it
        /// overrides in cls_Theme. Renaming it here alone would break the override.
        /// </summary>
        private Color comboBoxBorderColorOnFoucs;
        /// <summary>
		/// Gets and Sets the border color of the ComboBox when it is on focus.
		/// </summary>
		public override Color ComboBoxBorderColorOnFoucs
        {
            get { return this.comboBoxBorderColorOnFoucs; }
            set { this.comboBoxBorderColorOnFoucs = value; }
        }
        /// <summary>
        /// The arrow colour is stored independently of the hover back colour. Changing one never
        /// changes the other.
        /// </summary>
        private Color comboBoxArrowColor;
        /// <summary>
		/// Gets and Sets the ComboBox arrow color when moving the cursor with mouse.
		/// </summary>
		public override Color ComboBoxArrowColor
        {
            get { return this.comboBoxArrowColor; }
            set { this.comboBoxArrowColor = value; }
        }
        private Color comboBoxUnderLine;
        /// <summary>
		/// Gets and Sets the ComboBox line color that appears under the ComboBox when it is on focus.
		/// </summary>
		public override Color ComboBoxUnderLine
        {
            get { return this.comboBoxUnderLine; }
            set { this.comboBoxUnderLine = value; }
        }
        private Color comboBoxItemBackColor;
        /// <summary>
		/// Gets and Sets the background color of the ComboBox's item.
		/// </summary>
		public override Color ComboBoxItemBackColor
        {
            get { return this.comboBoxItemBackColor; }
            set { this.comboBoxItemBackColor = value; }
        }
        /// <summary>
        /// The two item hover colours are separate settings. Assigning the first leaves the second
        /// at whatever it held, which is Color.Empty if never set.
        /// </summary>
        private Color comboBoxItemHoverBackColor1;
        /// <summary>
		/// Gets and Sets the Hover background color1 of the ComboBox's item.
		/// </summary>
		public override Color ComboBoxItemHoverBackColor1
        {
            get { return this.comboBoxItemHoverBackColor1; }
            set { this.comboBoxItemHoverBackColor1 = value; }
        }
        private Color comboBoxItemHoverBackColor2;
        /// <summary>
		/// Gets and Sets the Hover background color2 of the ComboBox's item.
		/// </summary>
		public override Color ComboBoxItemHoverBackColor2
        {
            get { return this.comboBoxItemHoverBackColor2; }
            set { this.comboBoxItemHoverBackColor2 = value; }
        }
        private Color comboBoxItemBorderColor;
        /// <summary>
		/// Gets and Sets the border color of the ComboBox's item.
		/// </summary>
		public override Color ComboBoxItemBorderColor
        {
            get { return this.comboBoxItemBorderColor; }
            set { this.comboBoxItemBorderColor = value; }
        }
        private Color comboBoxItemTextColor;
        /// <summary>
		/// Gets and Sets the text color of the ComboBox's item.
		/// </summary>
		public override Color ComboBoxItemTextColor
        {
            get { return this.comboBoxItemTextColor; }
            set { this.comboBoxItemTextColor = value; }
        }
        #endregion

        #region CustomScrollBar
        /// <summary>
        /// Color is a struct, so every scroll bar setting is copied on get and set. Changing a
        /// returned value never changes the stored one.
        /// </summary>
        private Color scrollBarBackColor;
        /// <summary>
        /// Gets and Sets the background color of the CustomScrollBar.
        /// </summary>
        public override System.Drawing.Color ScrollBarBackColor
        {
            get { return this.scrollBarBackColor; }
            set { this.scrollBarBackColor = value; }
        }
        /// <summary>
        /// The idle and mouse-over thumb colours are kept in separate fields. A theme that sets
        /// only one leaves the other state drawn with Color.Empty.
        /// </summary>
        private Color scrollBarThumbColorIdle;
        /// <summary>
        /// Gets and Sets the idle state color of the CustomScrollBar's thumb.
        /// </summary>
        public override System.Drawing.Color ScrollBarThumbColorIdle
        {
            get { return this.scrollBarThumbColorIdle; }
            set { this.scrollBarThumbColorIdle = value; }
        }
        private Color scrollBarThumbColorMouseOver;
        /// <summary>
        /// Gets and Sets the mouse over state color of the CustomScrollBar's thumb.
        /// </summary>
        public override System.Drawing.Color ScrollBarThumbColorMouseOver
        {
            get { return this.scrollBarThumbColorMouseOver; }
            set { this.scrollBarThumbColorMouseOver = value; }
        }
        /// <summary>
        /// The two thumb line colours are independent settings. Neither one is derived from the
        /// other.
        /// </summary>
        private Color scrollBarThumbLineColor1;
        /// <summary>
        /// Gets and Sets the functional line color1 of the CustomScrollBar's thumb.
        /// </summary>
        public override System.Drawing.Color ScrollBarThumbLineColor1
        {
            get { return this.scrollBarThumbLineColor1; }
            set { this.scrollBarThumbLineColor1 = value; }
        }
        private Color scrollBarThumbLineColor2;
        /// <summary>
        /// Gets and Sets the functional line color2 of the CustomScrollBar's thumb.
        /// </summary>
        public override System.Drawing.Color ScrollBarThumbLineColor2
        {
            get { return this.scrollBarThumbLineColor2; }
            set { this.scrollBarThumbLineColor2 = value; }
        }
        private Color scrollBarThumbBorderColor;
        /// <summary>
        /// Gets and Sets the border color of the CustomScrollBar's thumb.
        /// </summary>
        public override System.Drawing.Color ScrollBarThumbBorderColor
        {
            get { return this.scrollBarThumbBorderColor; }
            set { this.scrollBarThumbBorderColor = value; }
        }
        /// <summary>
        /// The idle and hover arrow colours are separate settings, with no fallback from one to the
        /// other.
        /// </summary>
        private Color scrollBarArrowColorIdle;
        /// <summary>
        /// Gets and Sets the idle state color for the CustomScrollBar's up and down arrows.
        /// </summary>
        public override System.Drawing.Color ScrollBarArrowColorIdle
        {
            get { return this.scrollBarArrowColorIdle; }
            set { this.scrollBarArrowColorIdle = value; }
        }
        private Color scrollBarArrowColorHover;
        /// <summary>
        /// Gets and Sets the mouseover state color for the CustomScrollBar's up and down arrows.
        /// </summary>
        public override System.Drawing.Color ScrollBarArrowColorHover
        {
            get { return this.scrollBarArrowColorHover; }
            set { this.scrollBarArrowColorHover = value; }
        }
        #endregion

        #region LinkLabel
        /// <summary>
        /// The link label back colour is held apart from its fore colours. Setting the background
        /// does not adjust text contrast.
        /// </summary>
        private Color linkLabelBackColor;
        /// <summary>
		/// Gets and Sets the background color of the CustomLinkLabel control.
		/// </summary>
		public override Color LinkLabelBackColor
        {
            get { return this.linkLabelBackColor; }
            set { this.linkLabelBackColor = value; }
        }
        private Color linkLabelForeColor;
        /// <summary>
		/// Gets and Sets the fore color for the CustomLinkLabel default state.
		/// </summary>
		public override Color LinkLabelForeColor
        {
            get { return this.linkLabelForeColor; }
            set { this.linkLabelForeColor = value; }
        }
        /// <summary>
        /// The focused fore colour is independent of the default fore colour. A theme must set both
        /// for the two states to differ.
        /// </summary>
        private Color linkLabelForeColorFocus;
        /// <summary>
		/// Gets and Sets the fore color for the CustomLinkLabel focused state.
		/// </summary>
		public override Color LinkLabelForeColorFocus
        {
            get { return this.linkLabelForeColorFocus; }
            set { this.linkLabelForeColorFocus = value; }
        }
        /// <summary>
        /// The alert fore colours form their own pair next to the normal link colours. Each of the
        /// four values is stored separately.
        /// </summary>
        private Color alertLinkLabelForeColor;
        /// <summary>
		/// Gets and Sets the alert fore color for the CustomLinkLabel default state.
		/// </summary>
		public override Color AlertLinkLabelForeColor
        {
            get { return this.alertLinkLabelForeColor; }
            set { this.alertLinkLabelForeColor = value; }
        }
        private Color alertLinkLabelForeColorFocus;
        /// <summary>
		/// Gets and Sets the alert fore color for the CustomLinkLabel focused state.
		/// </summary>
		public override Color AlertLinkLabelForeColorFocus
        {
            get { return this.alertLinkLabelForeColorFocus; }
            set { this.alertLinkLabelForeColorFocus = value; }
        }
        #endregion

        #region AutoCompleteTextBox
        /// <summary>
        /// These settings use underscore-separated names to match the members declared in
        /// cls_Theme. The backing fields drop the underscore.
        /// </summary>
        private Color autoCompleteTextBoxBorderColor;
        /// <summary>
		/// Gets and Sets the border color of the custom quote textbox.
		/// </summary>
		public override Color AutoCompleteTextBox_BorderColor
        {
            get { return this.autoCompleteTextBoxBorderColor; }
            set { this.autoCompleteTextBoxBorderColor = value; }
        }
        private Color autoCompleteTextBoxBackColor;
        /// <summary>
		/// Gets and Sets the background color of the custom quote textbox.
		/// </summary>
		public override Color AutoCompleteTextBox_BackColor
        {
            get { return this.autoCompleteTextBoxBackColor; }
            set { this.autoCompleteTextBoxBackColor = value; }
        }
        private Color autoCompleteTextBoxMenuBackColor;
        /// <summary>
		/// Gets and Sets the background color of the auto complete menu.
		/// </summary>
		public override Color AutoCompleteTextBox_MenuBackColor
        {
            get { return this.autoCompleteTextBoxMenuBackColor; }
            set { this.autoCompleteTextBoxMenuBackColor = value; }
        }
        private Color autoCompleteTextBoxSearchBackColor;
        /// <summary>
		/// Gets and Sets the background color of the auto complete menu search item.
		/// </summary>
		public override Color AutoCompleteTextBox_SearchBackColor
        {
            get { return this.autoCompleteTextBoxSearchBackColor; }
            set { this.autoCompleteTextBoxSearchBackColor = value; }
        }
        private Color autoCompleteTextBoxForeColor;
        /// <summary>
		/// Gets and Sets the ForeColor of the text box and the rest of the non hot and non selected items.
		/// </summary>
		public override Color AutoCompleteTextBox_ForeColor
        {
            get { return this.autoCompleteTextBoxForeColor; }
            set { this.autoCompleteTextBoxForeColor = value; }
        }
        /// <summary>
        /// Image settings hold a reference, not a copy. The theme and the caller share the same
        /// Image object, so disposing it elsewhere leaves this property pointing at a disposed
        /// image.
        /// </summary>
        private Image autoCompleteTextBoxSearchImage;
        /// <summary>
		/// Gets and Sets the searching image.
		/// </summary>
		public override Image AutoCompleteTextBox_SearchImage
        {
            // The getter returns null until an image is assigned, and any reader that draws the
            // image must allow for that.
            get { return this.autoCompleteTextBoxSearchImage; }
            // Assigning a new image replaces the reference only. The image held before is not
            // disposed by this setter.
            set { this.autoCompleteTextBoxSearchImage = value; }
        }
        private Color autoCompleteTextBoxSelectedItemBorderColor;
        /// <summary>
		/// Gets and Sets the border color of the selected item in the AutoComplete menu.
		/// </summary>
		public override Color AutoCompleteTextBox_SelectedItemBorderColor
        {
            get { return this.autoCompleteTextBoxSelectedItemBorderColor; }
            set { this.autoCompleteTextBoxSelectedItemBorderColor = value; }
        }
        /// <summary>
        /// The first and second selected-item back colours are separate settings; neither one is
        /// filled in from the other.
        /// </summary>
        private Color autoCompleteTextBoxSelectedItemBackColor1;
        /// <summary>
		/// Gets and Sets the background color1 of the selected quote text box's item.
		/// </summary>
		public override Color AutoCompleteTextBox_SelectedItemBackColor1
        {
            get { return this.autoCompleteTextBoxSelectedItemBackColor1; }
            set { this.autoCompleteTextBoxSelectedItemBackColor1 = value; }
        }
        private Color autoCompleteTextBoxSelectedItemBackColor2;
        /// <summary>
		/// Gets and Sets the background color2 of the selected quote text box's item.
		/// </summary>
		public override Color AutoCompleteTextBox_SelectedItemBackColor2
        {
            get { return this.autoCompleteTextBoxSelectedItemBackColor2; }
            set { this.autoCompleteTextBoxSelectedItemBackColor2 = value; }
        }
        #endregion

        #region BasicGroupBox
        /// <summary>
        /// The group box border and back colours are independent settings.
        /// </summary>
        private Color groupBoxBorderColor;
        /// <summary>
		/// Gets and Sets the border color of the CustomGroupBox.
		/// </summary>
		public override Color GroupBox_BorderColor
        {
            get { return this.groupBoxBorderColor; }
            set { this.groupBoxBorderColor = value; }
        }
        private Color groupBoxCustomBackColor;
        /// <summary>
		/// Gets and Sets the background color of the group box.
		/// </summary>
		public override Color GroupBox_CustomBackColor
        {
            get { return this.groupBoxCustomBackColor; }
            set { this.groupBoxCustomBackColor = value; }
        }
        #endregion

        #region BasicListBox
        /// <summary>
        /// The list box settings cover normal, selected and hover items. Each state has its own
        /// border colour and two back colours, stored independently.
        /// </summary>
        private Color listBoxBackColor;
        /// <summary>
		/// Gets and Sets the background color of the custom list box.
		/// </summary>
		public override Color ListBox_BackColor
        {
            get { return this.listBoxBackColor; }
            set { this.listBoxBackColor = value; }
        }
        private Color listBoxForeColor;
        /// <summary>
		/// Gets and Sets the text color of the items in the custom list box.
		/// </summary>
		public override Color ListBox_ForeColor
        {
            get { return this.listBoxForeColor; }
            set { this.listBoxForeColor = value; }
        }
        private Color listBoxSelectedItemBorderColor;
        /// <summary>
		/// Gets and Sets the border color of the selected item.
		/// </summary>
		public override Color ListBox_SelectedItem_BorderColor
        {
            get { return this.listBoxSelectedItemBorderColor; }
            set { this.listBoxSelectedItemBorderColor = value; }
        }
        /// <summary>
        /// The selected-item back colours 1 and 2 both default to Color.Empty until assigned.
        /// </summary>
        private Color listBoxSelectedItemBackColor1;
        /// <summary>
		/// Gets and Sets the color1 of the selected item.
		/// </summary>
		public override Color ListBox_SelectedItem_BackColor1
        {
            get { return this.listBoxSelectedItemBackColor1; }
            set { this.listBoxSelectedItemBackColor1 = value; }
        }
        private Color listBoxSelectedItemBackColor2;
        /// <summary>
		/// Gets and Sets the color2 of the selected item.
		/// </summary>
		public override Color ListBox_SelectedItem_BackColor2
        {
            get { return this.listBoxSelectedItemBackColor2; }
            set { this.listBoxSelectedItemBackColor2 = value; }
        }
        /// <summary>
        /// The hover settings are stored apart from the selected settings, so an item can be drawn
        /// differently in each state only if both sets are assigned.
        /// </summary>
        private Color listBoxHoverItemBorderColor;
        /// <summary>
		/// Gets and Sets the hover border color of the item.
		/// </summary>
		public override Color ListBox_HoverItem_BorderColor
        {
            get { return this.listBoxHoverItemBorderColor; }
            set { this.listBoxHoverItemBorderColor = value; }
        }
        private Color listBoxHoverItemBackColor1;
        /// <summary>
		/// Gets and Sets the hover color1 for the item.
		/// </summary>
		public override Color ListBox_HoverItem_BackColor1
        {
            get { return this.listBoxHoverItemBackColor1; }
            set { this.listBoxHoverItemBackColor1 = value; }
        }
        private Color listBoxHoverItemBackColor2;
        /// <summary>
		/// Gets and Sets the hover color2 for the item.
		/// </summary>
		public override Color ListBox_HoverItem_BackColor2
        {
            get { return this.listBoxHoverItemBackColor2; }
            set { this.listBoxHoverItemBackColor2 = value; }
        }
        #endregion

        #region Headline
        /// <summary>
        /// The backing field and the property share the ForeColor name. The value is stored and
        /// returned without any change.
        /// </summary>
        private Color headlineForeColor;
        /// <summary>
		/// Gets and Sets the background color of the headline box.
		/// </summary>
		public override Color Headline_ForeColor
        {
            get { return this.headlineForeColor; }
            set { this.headlineForeColor = value; }
        }
        /// <summary>
        /// The headline text colour is a separate setting from Headline_ForeColor.
        /// </summary>
        private Color headlineTextForeColor;
        /// <summary>
		/// Gets and Sets the text color of the headline flash message box.
		/// </summary>
		public override Color Headline_TextForeColor
        {
            get { return this.headlineTextForeColor; }
            set { this.headlineTextForeColor = value; }
        }
        #endregion

        #region TextButton
        /// <summary>
        /// The doubled "Button" in these names matches the overridden members and is kept as it
        /// stands.
        /// </summary>
        private Color textButtonButtonBorderColor;
        /// <summary>
		/// Gets or sets the border color of the textbutton.
		/// </summary>
        public override Color TextButton_ButtonBorderColor
        {
            get { return this.textButtonButtonBorderColor; }
            set { this.textButtonButtonBorderColor = value; }
        }
        private Color textButtonButtonForeColor;
        /// <summary>
		/// Gets or sets the text color of the button.
		/// </summary>
        public override Color TextButton_ButtonForeColor
        {
            get { return this.textButtonButtonForeColor; }
            set { this.textButtonButtonForeColor = value; }
        }
        /// <summary>
        /// The hover text colour is independent of the normal text colour. Leaving it unset gives
        /// Color.Empty on hover.
        /// </summary>
        private Color textButtonButtonForeColorHover;
        /// <summary>
		/// Gets or sets the text color of the button when hovering.
		/// </summary>
        public override Color TextButton_ButtonForeColorHover
        {
            get { return this.textButtonButtonForeColorHover; }
            set { this.textButtonButtonForeColorHover = value; }
        }
        #endregion

        #region ColorPicker
        /// <summary>
        /// The normal and disabled border colours are separate settings. Neither one is derived
        /// from the other.
        /// </summary>
        private Color colorPickerBorderColor;
        /// <summary>
		/// Gets and Sets the border color of the color picker control.
		/// </summary>
		public override Color ColorPicker_BorderColor
        {
            get { return this.colorPickerBorderColor; }
            set { this.colorPickerBorderColor = value; }
        }
        private Color colorPickerDisabledBorderColor;
        /// <summary>
		/// Gets and Sets the border color of this color picker control when disabled.
		/// </summary>
		public override Color ColorPicker_DisabledBorderColor
        {
            get { return this.colorPickerDisabledBorderColor; }
            set { this.colorPickerDisabledBorderColor = value; }
        }
        private Color colorPickerBackColor;
        /// <summary>
		/// Gets and Sets the background color of the color picker control.
		/// </summary>
		public override Color ColorPicker_BackColor
        {
            get { return this.colorPickerBackColor; }
            set { this.colorPickerBackColor = value; }
        }
        /// <summary>
        /// The More Colors item has its own border, two back colours and a text colour, each stored
        /// separately from the picker's main colours.
        /// </summary>
        private Color colorPickerMoreColorsBorderColor;
        /// <summary>
		/// Gets and Sets the border color of the More Colors item of the color picker control.
		/// </summary>
		public override Color ColorPicker_MoreColors_BorderColor
        {
            get { return this.colorPickerMoreColorsBorderColor; }
            set { this.colorPickerMoreColorsBorderColor = value; }
        }
        private Color colorPickerMoreColorsBackColor1;
        /// <summary>
		/// Gets and Sets the background color of the More Colors item part 1 for the color picker.
		/// </summary>
		public override Color ColorPicker_MoreColors_BackColor1
        {
            get { return this.colorPickerMoreColorsBackColor1; }
            set { this.colorPickerMoreColorsBackColor1 = value; }
        }
        private Color colorPickerMoreColorsBackColor2;
        /// <summary>
		/// Gets and Sets the background color of the More Colors item part 2 for the color picker.
		/// </summary>
		public override Color ColorPicker_MoreColors_BackColor2
        {
            get { return this.colorPickerMoreColorsBackColor2; }
            set { this.colorPickerMoreColorsBackColor2 = value; }
        }
        private Color colorPickerMoreColorsForeColor;
        /// <summary>
		/// Gets and Sets the text color of the More Colors item for the color picker.
		/// </summary>
		public override Color ColorPicker_MoreColors_ForeColor
        {
            get { return this.colorPickerMoreColorsForeColor; }
            set { this.colorPickerMoreColorsForeColor = value; }
        }
        /// <summary>
        /// The colour box border is stored apart from the picker border.
        /// </summary>
        private Color colorPickerColorBoxBorderColor;
        /// <summary>
		/// Gets and Sets the border color of the color boxes in the color picker.
		/// </summary>
		public override Color ColorPicker_ColorBox_BorderColor
        {
            get { return this.colorPickerColorBoxBorderColor; }
            set { this.colorPickerColorBoxBorderColor = value; }
        }
        #endregion

        #region VerticalSeparator
        /// <summary>
        /// This is a single back colour for the vertical separator, stored as given.
        /// </summary>
        private Color verticalSeparatorBackColor;
        /// <summary>
		/// Gets and Sets the background color of the vertical separator.
		/// </summary>
		public override Color VerticalSeparator_BackColor
        {
            get { return this.verticalSeparatorBackColor; }
            set { this.verticalSeparatorBackColor = value; }
        }
        #endregion

        #region NumericUpDown
        /// <summary>
        /// The NumericUpDown fore colour serves both the textbox and the buttons, per its summary.
        /// There is no separate setting for each.
        /// </summary>
        private Color numericUpDownBorderColor;
        /// <summary>
		/// Gets and Sets the border color of the NumericUpDown control.
		/// </summary>
		public override Color NumericUpDown_BorderColor
        {
            get { return this.numericUpDownBorderColor; }
            set { this.numericUpDownBorderColor = value; }
        }
        private Color numericUpDownBackColor;
        /// <summary>
		/// Gets and Sets the background color of the NumericUpDown control.
		/// </summary>
		public override Color NumericUpDown_BackColor
        {
            get { return this.numericUpDownBackColor; }
            set { this.numericUpDownBackColor = value; }
        }
        private Color numericUpDownForeColor;
        /// <summary>
		/// Gets and Sets the ForeColor of the textbox and buttons.
		/// </summary>
		public override Color NumericUpDown_ForeColor
        {
            get { return this.numericUpDownForeColor; }
            set { this.numericUpDownForeColor = value; }
        }
        #endregion

        #region DatePicker
        /// <summary>
        /// The date picker images are held by reference like the other image settings, and each is
        /// null until assigned.
        /// </summary>
        private Image datePickerShowDropDownImage;
        /// <summary>
		/// Gets and Sets the Image of the show Calendar button.
		/// </summary>
		public override Image DatePicker_ShowDropDownImage
        {
            get { return this.datePickerShowDropDownImage; }
            set { this.datePickerShowDropDownImage = value; }
        }
        /// <summary>
        /// The "Calender" spelling is part of the overridden member names and is kept as it stands.
        /// </summary>
        private Image datePickerCalenderNextImage;
        /// <summary>
		/// Gets and Sets the Image of next month button of the Calendar.
		/// </summary>
		public override Image DatePicker_Calender_NextImage
        {
            get { return this.datePickerCalenderNextImage; }
            set { this.datePickerCalenderNextImage = value; }
        }
        /// <summary>
        /// The previous and next images are independent. Setting one does not mirror or flip it
        /// into the other.
        /// </summary>
        private Image datePickerCalenderPrevImage;
        /// <summary>
		/// Gets and Sets the Image of previous month button of the Calendar.
		/// </summary>
		public override Image DatePicker_Calender_PrevImage
        {
            get { return this.datePickerCalenderPrevImage; }
            set { this.datePickerCalenderPrevImage = value; }
        }
        /// <summary>
        /// The date picker keeps DatePicker_BackColor and DatePicker_Calender_BackColor as two
        /// separate settings.
        /// </summary>
        private Color datePickerBackColor;
        /// <summary>
		/// Gets and Sets the background color of the Calendar.
		/// </summary>
		public override Color DatePicker_BackColor
        {
            get { return this.datePickerBackColor; }
            set { this.datePickerBackColor = value; }
        }
        private Color datePickerBorderColor;
        /// <summary>
		/// Gets and Sets the border color of the Calendar.
		/// </summary>
		public override Color DatePicker_BorderColor
        {
            get { return this.datePickerBorderColor; }
            set { this.datePickerBorderColor = value; }
        }
        /// <summary>
        /// The week start and end colours are independent settings for the weekday label
        /// background.
        /// </summary>
        private Color datePickerWeekStartColor;
        /// <summary>
		/// Gets and Sets the background start color of the week day label.
		/// </summary>
		public override Color DatePicker_Week_StartColor
        {
            get { return this.datePickerWeekStartColor; }
            set { this.datePickerWeekStartColor = value; }
        }
        private Color datePickerWeekEndColor;
        /// <summary>
		/// Gets and Sets the background end color of the week day label.
		/// </summary>
		public override Color DatePicker_Week_EndColor
        {
            get { return this.datePickerWeekEndColor; }
            set { this.datePickerWeekEndColor = value; }
        }
        /// <summary>
        /// Days outside the shown month have their own fore colour, separate from
        /// DatePicker_Day_ForeColor.
        /// </summary>
        private Color datePickerNoneMonthDayForeColor;
        /// <summary>
		/// Gets and Sets color of the none Selected days that locate outside the day box month.
		/// </summary>
		public override Color DatePicker_NoneMonthDay_ForeColor
        {
            get { return this.datePickerNoneMonthDayForeColor; }
            set { this.datePickerNoneMonthDayForeColor = value; }
        }
        /// <summary>
        /// The today, selection and hover back colours are three separate settings. The shown code
        /// gives no precedence among them.
        /// </summary>
        private Color datePickerTodayBackColor;
        /// <summary>
		/// Gets and Sets the background color of the today date.
		/// </summary>
		public override Color DatePicker_Today_BackColor
        {
            get { return this.datePickerTodayBackColor; }
            set { this.datePickerTodayBackColor = value; }
        }
        private Color datePickerDayForeColor;
        /// <summary>
		/// Gets and Sets the text color of the days in the calendar.
		/// </summary>
		public override Color DatePicker_Day_ForeColor
        {
            get { return this.datePickerDayForeColor; }
            set { this.datePickerDayForeColor = value; }
        }
        private Color datePickerDaySelectionBackColor;
        /// <summary>
		/// Gets and Sets the background color of the selected date.
		/// </summary>
		public override Color DatePicker_Day_Selection_BackColor
        {
            get { return this.datePickerDaySelectionBackColor; }
            set { this.datePickerDaySelectionBackColor = value; }
        }
        private Color datePickerDayHoverBackColor;
        /// <summary>
		/// Gets and Sets the background color of the days when mouse is over.
		/// </summary>
		public override Color DatePicker_Day_Hover_BackColor
        {
            get { return this.datePickerDayHoverBackColor; }
            set { this.datePickerDayHoverBackColor = value; }
        }
        /// <summary>
        /// The control text colour is separate from the masked textbox text colour in
        /// DatePicker_MaskedText_ForeColor.
        /// </summary>
        private Color datePickerForeColor;
        /// <summary>
		/// Gets and Sets the text color of the control.
		/// </summary>
		public override Color DatePicker_ForeColor
        {
            get { return this.datePickerForeColor; }
            set { this.datePickerForeColor = value; }
        }
        private Color datePickerCalenderSeparatorColor;
        /// <summary>
		/// Gets and Sets the separator lines color of the calendar.
		/// </summary>
		public override Color DatePicker_Calender_SeparatorColor
        {
            get { return this.datePickerCalenderSeparatorColor; }
            set { this.datePickerCalenderSeparatorColor = value; }
        }
        private Color datePickerCalenderBackColor;
        /// <summary>
		/// Gets and Sets the calendar background color of the days.
		/// </summary>
		public override Color DatePicker_Calender_BackColor
        {
            get { return this.datePickerCalenderBackColor; }
            set { this.datePickerCalenderBackColor = value; }
        }
        /// <summary>
        /// The day labels back colour is separate from the week start and end colours.
        /// </summary>
        private Color datePickerCalenderDayLabelsBackColor;
        /// <summary>
		/// Gets and Sets the background color of the calendar's day label behind the weekdays label.
		/// </summary>
		public override Color DatePicker_Calender_DayLabels_BackColor
        {
            get { return this.datePickerCalenderDayLabelsBackColor; }
            set { this.datePickerCalenderDayLabelsBackColor = value; }
        }
        private Color datePickerMaskedTextForeColor;
        /// <summary>
		/// Gets and Sets the text color of the textbox.
		/// </summary>
		public override Color DatePicker_MaskedText_ForeColor
        {
            get { return this.datePickerMaskedTextForeColor; }
            set { this.datePickerMaskedTextForeColor = value; }
        }
        #endregion

        #region CustomDialogBox
        /// <summary>
        /// The dialog body, footer line and footer back colours are independent settings.
        /// </summary>
        private Color customDialogBoxBodyBackColor;
        /// <summary>
		/// Gets and Sets the background color of the body of the Custom MsgBox.
		/// </summary>
		public override Color CustomDialogBox_BodyBackColor
        {
            get { return this.customDialogBoxBodyBackColor; }
            set { this.customDialogBoxBodyBackColor = value; }
        }
        private Color customDialogBoxFooterLineBackColor;
        /// <summary>
		/// Gets and Sets the row line above the footer color.
		/// </summary>
		public override Color CustomDialogBox_FooterLineBackColor
        {
            get { return this.customDialogBoxFooterLineBackColor; }
            set { this.customDialogBoxFooterLineBackColor = value; }
        }
        private Color customDialogBoxFooterBackColor;
        /// <summary>
		/// Gets and Sets the background color of the footer in the Custom MsgBox.
		/// </summary>
		public override Color CustomDialogBox_FooterBackColor
        {
            get { return this.customDialogBoxFooterBackColor; }
            set { this.customDialogBoxFooterBackColor = value; }
        }
        /// <summary>
        /// The rounded dialog border sits in this region but is its own setting, not shared with
        /// the custom dialog box colours.
        /// </summary>
        private Color roundedDialogBorderColor;
        /// <summary>
        /// Gets and Sets the border color of the RoundedDialog control.
        /// </summary>
        public override Color RoundedDialog_BorderColor
        {
            get { return this.roundedDialogBorderColor; }
            set { this.roundedDialogBorderColor = value; }
        }
        #endregion

        #region DockPanel
        /// <summary>
        /// The dock panel back colour and internal border colour are independent settings.
        /// </summary>
        private Color dockPanelBackColor;
        /// <summary>
		/// Gets and Sets the background color of the DockPanel.
		/// </summary>
		public override Color DockPanelBackColor
        {
            get { return this.dockPanelBackColor; }
            set { this.dockPanelBackColor = value; }
        }
        private Color dockPanelInternalBorderColor;
        /// <summary>
		/// Gets and Sets the border color of the whole DockPanel.
		/// </summary>
		public override Color DockPanelInternalBorderColor
        {
            get { return this.dockPanelInternalBorderColor; }
            set { this.dockPanelInternalBorderColor = value; }
        }
        /// <summary>
        /// There are three close images for the inactive, active and highlighted states. Each is
        /// null until assigned and is held by reference.
        /// </summary>
        private Image dockPanelInactiveClose;
        /// <summary>
		/// Gets and Sets the close image of the content in inactive state.
		/// </summary>
		public override Image DockPanel_InactiveClose
        {
            get { return this.dockPanelInactiveClose; }
            set { this.dockPanelInactiveClose = value; }
        }
        private Image dockPanelActiveClose;
        /// <summary>
		/// Gets and Sets the close image in the active state.
		/// </summary>
		public override Image DockPanel_ActiveClose
        {
            get { return this.dockPanelActiveClose; }
            set { this.dockPanelActiveClose = value; }
        }
        private Image dockPanelHighlightedClose;
        /// <summary>
		/// Gets and Sets the close image in the highlighted state.
		/// </summary>
		public override Image DockPanel_HighlightedClose
        {
            get { return this.dockPanelHighlightedClose; }
            set { this.dockPanelHighlightedClose = value; }
        }
        /// <summary>
        /// The AutoLink images form a set of one no-link image plus one image per colour. Each is
        /// stored in its own field with no shared default.
        /// </summary>
        private Image dockPanelAutoLinkNoLink;
        /// <summary>
		/// Gets and Sets the DockPanel image when the symbol is not linked.
		/// </summary>
		public override Image DockPanel_AutoLink_NoLink
        {
            get { return this.dockPanelAutoLinkNoLink; }
            set { this.dockPanelAutoLinkNoLink = value; }
        }
        /// <summary>
        /// Each AutoLink colour image is independent. Leaving one unset leaves that property null
        /// while the others stay usable.
        /// </summary>
        private Image dockPanelAutoLinkGreen;
        /// <summary>
		/// Gets and Sets the DockPanel image when the AutoLink is Green.
		/// </summary>
		public override Image DockPanel_AutoLink_Green
        {
            get { return this.dockPanelAutoLinkGreen; }
            set { this.dockPanelAutoLinkGreen = value; }
        }
        private Image dockPanelAutoLinkRed;
        /// <summary>
		/// Gets and Sets the DockPanel image when the AutoLink is Red.
		/// </summary>
		public override Image DockPanel_AutoLink_Red
        {
            get { return this.dockPanelAutoLinkRed; }
            set { this.dockPanelAutoLinkRed = value; }
        }
        private Image dockPanelAutoLinkBlue;
        /// <summary>
		/// Gets and Sets the DockPanel image when the AutoLink is Blue.
		/// </summary>
		public override Image DockPanel_AutoLink_Blue
        {
            get { return this.dockPanelAutoLinkBlue; }
            set { this.dockPanelAutoLinkBlue = value; }
        }
        private Image dockPanelAutoLinkBrown;
        /// <summary>
		/// Gets and Sets the DockPanel image when the AutoLink is Brown.
		/// </summary>
		public override Image DockPanel_AutoLink_Brown
        {
            get { return this.dockPanelAutoLinkBrown; }
            set { this.dockPanelAutoLinkBrown = value; }
        }
        private Image dockPanelAutoLinkYellow;
        /// <summary>
		/// Gets and Sets the DockPanel image when the AutoLink is yellow.
		/// </summary>
		public override Image DockPanel_AutoLink_Yellow
        {
            get { return this.dockPanelAutoLinkYellow; }
            set { this.dockPanelAutoLinkYellow = value; }
        }
        #endregion

        #region DockPanel floating window
        /// <summary>
        /// The floating window keeps separate active and inactive values for the fore, border, back
        /// and line separator colours.
        /// </summary>
        private Color dockPanelFloatWindowActiveForeColor;
        /// <summary>
		/// Gets and Sets the foreColor of the float window in active state.
		/// </summary>
		public override Color DockPanel_FloatWindow_ActiveForeColor
        {
            get { return this.dockPanelFloatWindowActiveForeColor; }
            set { this.dockPanelFloatWindowActiveForeColor = value; }
        }
        private Color dockPanelFloatWindowInactiveForeColor;
        /// <summary>
		/// Gets and Sets the foreColor of the float window in Inactive state.
		/// </summary>
		public override Color DockPanel_FloatWindow_InactiveForeColor
        {
            get { return this.dockPanelFloatWindowInactiveForeColor; }
            set { this.dockPanelFloatWindowInactiveForeColor = value; }
        }
        private Color dockPanelFloatWindowActiveBorderColor;
        /// <summary>
		/// Gets and Sets the border color of the float window in active state.
		/// </summary>
		public override Color DockPanel_FloatWindow_ActiveBorderColor
        {
            get { return this.dockPanelFloatWindowActiveBorderColor; }
            set { this.dockPanelFloatWindowActiveBorderColor = value; }
        }
        private Color dockPanelFloatWindowInactiveBorderColor;
        /// <summary>
		/// Gets and Sets the border color of the float window in Inactive state.
		/// </summary>
		public override Color DockPanel_FloatWindow_InactiveBorderColor
        {
            get { return this.dockPanelFloatWindowInactiveBorderColor; }
            set { this.dockPanelFloatWindowInactiveBorderColor = value; }
        }
        /// <summary>
        /// The single active back colour is stored apart from ActiveBackColor1 to ActiveBackColor4.
        /// Setting one never fills in the others.
        /// </summary>
        private Color dockPanelFloatWindowActiveBackColor;
        /// <summary>
		/// Gets and Sets the background color of the float window in active state.
		/// </summary>
		public override Color DockPanel_FloatWindow_ActiveBackColor
        {
            get { return this.dockPanelFloatWindowActiveBackColor; }
            set { this.dockPanelFloatWindowActiveBackColor = value; }
        }
        /// <summary>
        /// The single inactive back colour is likewise separate from InactiveBackColor1 to
        /// InactiveBackColor4.
        /// </summary>
        private Color dockPanelFloatWindowInactiveBackColor;
        /// <summary>
		/// Gets and Sets the background color of the float window in Inactive state.
		/// </summary>
		public override Color DockPanel_FloatWindow_InactiveBackColor
        {
            get { return this.dockPanelFloatWindowInactiveBackColor; }
            set { this.dockPanelFloatWindowInactiveBackColor = value; }
        }
        private Color dockPanelFloatWindowActiveLineSeparatorColor;
        /// <summary>
		/// Gets and Sets the line separator color of the float window in active state.
		/// </summary>
		public override Color DockPanel_FloatWindow_ActiveLineSeparatorColor
        {
            get { return this.dockPanelFloatWindowActiveLineSeparatorColor; }
            set { this.dockPanelFloatWindowActiveLineSeparatorColor = value; }
        }
        private Color dockPanelFloatWindowInactiveLineSeparatorColor;
        /// <summary>
		/// Gets and Sets the line separator color of the float window in Inactive state.
		/// </summary>
		public override Color DockPanel_FloatWindow_InactiveLineSeparatorColor
        {
            get { return this.dockPanelFloatWindowInactiveLineSeparatorColor; }
            set { this.dockPanelFloatWindowInactiveLineSeparatorColor = value; }
        }
        /// <summary>
        /// The four numbered inactive back colours are independent settings and each defaults to
        /// Color.Empty.
        /// </summary>
        private Color dockPanelFloatWindowInactiveBackColor1;
        /// <summary>
		/// Gets and Sets the background color1 of the float window in Inactive state.
		/// </summary>
		public override Color DockPanel_FloatWindow_InactiveBackColor1
        {
            get { return this.dockPanelFloatWindowInactiveBackColor1; }
            set { this.dockPanelFloatWindowInactiveBackColor1 = value; }
        }
        private Color dockPanelFloatWindowInactiveBackColor2;
        /// <summary>
		/// Gets and Sets the background color2 of the float window in Inactive state.
		/// </summary>
		public override Color DockPanel_FloatWindow_InactiveBackColor2
        {
            get { return this.dockPanelFloatWindowInactiveBackColor2; }
            set { this.dockPanelFloatWindowInactiveBackColor2 = value; }
        }
        private Color dockPanelFloatWindowInactiveBackColor3;
        /// <summary>
		/// Gets and Sets the background color3 of the float window in Inactive state.
		/// </summary>
		public override Color DockPanel_FloatWindow_InactiveBackColor3
        {
            get { return this.dockPanelFloatWindowInactiveBackColor3; }
            set { this.dockPanelFloatWindowInactiveBackColor3 = value; }
        }
        private Color dockPanelFloatWindowInactiveBackColor4;
        /// <summary>
		/// Gets and Sets the background color4 of the float window in Inactive state.
		/// </summary>
		public override Color DockPanel_FloatWindow_InactiveBackColor4
        {
            get { return this.dockPanelFloatWindowInactiveBackColor4; }
            set { this.dockPanelFloatWindowInactiveBackColor4 = value; }
        }
        /// <summary>
        /// The four numbered active back colours are independent settings and each defaults to
        /// Color.Empty.
        /// </summary>
        private Color dockPanelFloatWindowActiveBackColor1;
        /// <summary>
		/// Gets and Sets the background color1 of the float window in active state.
		/// </summary>
		public override Color DockPanel_FloatWindow_ActiveBackColor1
        {
            get { return this.dockPanelFloatWindowActiveBackColor1; }
            set { this.dockPanelFloatWindowActiveBackColor1 = value; }
        }
        private Color dockPanelFloatWindowActiveBackColor2;
        /// <summary>
		/// Gets and Sets the background color2 of the float window in active state.
		/// </summary>
		public override Color DockPanel_FloatWindow_ActiveBackColor2
        {
            get { return this.dockPanelFloatWindowActiveBackColor2; }
            set { this.dockPanelFloatWindowActiveBackColor2 = value; }
        }
        private Color dockPanelFloatWindowActiveBackColor3;
        /// <summary>
		/// Gets and Sets the background color3 of the float window in active state.
		/// </summary>
		public override Color DockPanel_FloatWindow_ActiveBackColor3
        {
            get { return this.dockPanelFloatWindowActiveBackColor3; }
            set { this.dockPanelFloatWindowActiveBackColor3 = value; }
        }
        private Color dockPanelFloatWindowActiveBackColor4;
        /// <summary>
		/// Gets and Sets the background color4 of the float window in active state.
		/// </summary>
		public override Color DockPanel_FloatWindow_ActiveBackColor4
        {
            get { return this.dockPanelFloatWindowActiveBackColor4; }
            set { this.dockPanelFloatWindowActiveBackColor4 = value; }
        }

        /// <summary>
        /// The floating window image settings cover inactive, active and highlighted states. Each
        /// is held by reference and is null until assigned.
        /// </summary>
        private Image dockPanelFloatWindowInactiveClose;
        /// <summary>
		/// Gets and Sets the close image in the inactive state for the floating window.
		/// </summary>
		public override Image DockPanel_FloatWindow_InactiveClose
        {
            get { return this.dockPanelFloatWindowInactiveClose; }
            set { this.dockPanelFloatWindowInactiveClose = value; }
        }
        /// <summary>
        /// The maximize and restore images are separate settings, and setting one does not supply
        /// the other.
        /// </summary>
        private Image dockPanelFloatWindowInactiveMaximize;
        /// <summary>
		/// Gets and Sets the maximize image in the inactive state for the floating window.
		/// </summary>
		public override Image DockPanel_FloatWindow_InactiveMaximize
        {
            get { return this.dockPanelFloatWindowInactiveMaximize; }
            set { this.dockPanelFloatWindowInactiveMaximize = value; }
        }
        private Image dockPanelFloatWindowInactiveRestore;
        /// <summary>
		/// Gets and Sets the restore image in the inactive state for the floating window.
		/// </summary>
		public override Image DockPanel_FloatWindow_InactiveRestore
        {
            get { return this.dockPanelFloatWindowInactiveRestore; }
            set { this.dockPanelFloatWindowInactiveRestore = value; }
        }
        private Image dockPanelFloatWindowInactiveMinimize;
        /// <summary>
		/// Gets and Sets the minimizes image in the inactive state for the floating window.
		/// </summary>
		public override Image DockPanel_FloatWindow_InactiveMinimize
        {
            get { return this.dockPanelFloatWindowInactiveMinimize; }
            set { this.dockPanelFloatWindowInactiveMinimize = value; }
        }
        private Image dockPanelFloatWindowInactiveOptions;
        /// <summary>
		/// Gets and Sets the options image in the inactive state for the floating window.
		/// </summary>
		public override Image DockPanel_FloatWindow_InactiveOptions
        {
            get { return this.dockPanelFloatWindowInactiveOptions; }
            set { this.dockPanelFloatWindowInactiveOptions = value; }
        }
        /// <summary>
        /// The active images are independent of the inactive ones. A theme must assign both sets to
        /// draw both states.
        /// </summary>
        private Image dockPanelFloatWindowActiveClose;
        /// <summary>
		/// Gets and Sets the close image in the active state for the floating window.
		/// </summary>
		public override Image DockPanel_FloatWindow_ActiveClose
        {
            get { return this.dockPanelFloatWindowActiveClose; }
            set { this.dockPanelFloatWindowActiveClose = value; }
        }
        private Image dockPanelFloatWindowActiveMaximize;
        /// <summary>
		/// Gets and Sets the maximize image in the active state for the floating window.
		/// </summary>
		public override Image DockPanel_FloatWindow_ActiveMaximize
        {
            get { return this.dockPanelFloatWindowActiveMaximize; }
            set { this.dockPanelFloatWindowActiveMaximize = value; }
        }
        private Image dockPanelFloatWindowActiveRestore;
        /// <summary>
		/// Gets and Sets the restore image in the active state for the floating window.
		/// </summary>
		public override Image DockPanel_FloatWindow_ActiveRestore
        {
            get { return this.dockPanelFloatWindowActiveRestore; }
            set { this.dockPanelFloatWindowActiveRestore = value; }
        }
        private Image dockPanelFloatWindowActiveMinimize;
        /// <summary>
		/// Gets and Sets the minimize image in the active state for the floating window.
		/// </summary>
		public override Image DockPanel_FloatWindow_ActiveMinimize
        {
            get { return this.dockPanelFloatWindowActiveMinimize; }
            set { this.dockPanelFloatWindowActiveMinimize = value; }
        }
        private Image dockPanelFloatWindowActiveOptions;
        /// <summary>
		/// Gets and Sets the options image in the active state for the floating window.
		/// </summary>
		public override Image DockPanel_FloatWindow_ActiveOptions
        {
            get { return this.dockPanelFloatWindowActiveOptions; }
            set { this.dockPanelFloatWindowActiveOptions = value; }
        }
        /// <summary>
        /// Only close and maximize have highlighted images among the floating window settings.
        /// </summary>
        private Image dockPanelFloatWindowHighlightedClose;
        /// <summary>
		/// Gets and Sets the close image in the highlighted state for the floating window.
		/// </summary>
		public override Image DockPanel_FloatWindow_HighlightedClose
        {
            get { return this.dockPanelFloatWindowHighlightedClose; }
            set { this.dockPanelFloatWindowHighlightedClose = value; }
        }
        private Image dockPanelFloatWindowHighlightedMaximize;
        /// <summary>
		/// Gets and Sets the maximize image in the highlighted state for the floating window.
		/// </summary>
		public override Image DockPanel_FloatWindow_HighlightedMaximize
        {
            get { return this.dockPanelFloatWindowHighlightedMaximize; }
            set { this.dockPanelFloatWindowHighlightedMaximize = value; }
        }
        #endregion
    }
}
