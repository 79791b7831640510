/*
 * Holds part of the light theme's palette: colors and images for combo boxes, scroll bars, link
 * labels, autocomplete boxes, group boxes, list boxes, headline and text buttons, color pickers,
 * separators, numeric boxes, date pickers, dialogs and the dock panel with its floating windows.
 * Each value is an override of a member of cls_Theme, so code holding a cls_Theme reference to
 * this object reads and writes these fields. Every property in this part stores what it is given
 * and returns it unchanged, with no validation, no derived values and no event on change. Until
 * assigned, a Color field reads as Color.Empty and an Image field reads as null. Values are
 * independent, so setting one never alters another.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {

        #region "ComboBox"

        /// <summary>
        /// Backing fields in this part are private and start at the default of their type:
        /// Color.Empty for each Color and null for each Image. A reader that gets Color.Empty back
        /// can tell that nothing has assigned the value yet.
        /// </summary>
        System.Drawing.Color comboBoxTextColor;
        /// <summary>
        /// Because this overrides the cls_Theme member, a read through a cls_Theme reference to a
        /// light theme returns this field. The getter hands back a copy of the Color struct, so a
        /// caller keeping that copy will not see a later assignment.
        /// </summary>
        public override System.Drawing.Color ComboBoxTextColor
        {
            get
            {
                return comboBoxTextColor;
            }
            set
            {
                comboBoxTextColor = value;
            }
        }
        /// <summary>
        /// Stored apart from ComboBoxTextColor; nothing here derives the disabled shade from the
        /// enabled one, so both must be assigned on their own or the disabled one stays
        /// Color.Empty.
        /// </summary>
        System.Drawing.Color comboBoxDisabledTextColor;
        public override System.Drawing.Color ComboBoxDisabledTextColor
        {
            get
            {
                return comboBoxDisabledTextColor;
            }
            set
            {
                comboBoxDisabledTextColor = value;
            }
        }
        /// <summary>
        /// The setter accepts any Color, including Color.Empty or a fully transparent one, and
        /// keeps it exactly; the last assignment wins.
        /// </summary>
        System.Drawing.Color comboBoxBackColorMouseHover;
        public override System.Drawing.Color ComboBoxBackColorMouseHover
        {
            get
            {
                return comboBoxBackColorMouseHover;
            }
            set
            {
                comboBoxBackColorMouseHover = value;
            }
        }
        /// <summary>
        /// The field's spelling is private and may change freely, but the property below must keep
        /// the name declared in cls_Theme, ComboBoxBorderColorOnFoucs, or the override no longer
        /// matches its base member and will not compile.
        /// </summary>
        System.Drawing.Color comboBoxBorderColorOnFocus;
        public override System.Drawing.Color ComboBoxBorderColorOnFoucs
        {
            get
            {
                return comboBoxBorderColorOnFocus;
            }
            set
            {
                comboBoxBorderColorOnFocus = value;
            }
        }
        /// <summary>
        /// Plain storage: the arrow color is neither computed from the text color nor checked
        /// against the back color, so contrast depends wholly on what is assigned.
        /// </summary>
        System.Drawing.Color comboBoxArrowColor;
        public override System.Drawing.Color ComboBoxArrowColor
        {
            get
            {
                return comboBoxArrowColor;
            }
            set
            {
                comboBoxArrowColor = value;
            }
        }
        /// <summary>
        /// Independent of the focus border color above; setting one leaves the other unchanged.
        /// </summary>
        System.Drawing.Color comboBoxUnderLine;
        public override System.Drawing.Color ComboBoxUnderLine
        {
            get
            {
                return comboBoxUnderLine;
            }
            set
            {
                comboBoxUnderLine = value;
            }
        }
        /// <summary>
        /// Item colors are kept apart from the closed box's colors above, so the dropdown items and
        /// the box itself can be themed differently.
        /// </summary>
        System.Drawing.Color comboBoxItemBackColor;
        public override System.Drawing.Color ComboBoxItemBackColor
        {
            get
            {
                return comboBoxItemBackColor;
            }
            set
            {
                comboBoxItemBackColor = value;
            }
        }
        /// <summary>
        /// The two hover back colors are separate fields. Nothing here requires them to differ, and
        /// assigning the same Color to both is accepted as is.
        /// </summary>
        System.Drawing.Color comboBoxItemHoverBackColor1;
        public override System.Drawing.Color ComboBoxItemHoverBackColor1
        {
            get
            {
                return comboBoxItemHoverBackColor1;
            }
            set
            {
                comboBoxItemHoverBackColor1 = value;
            }
        }
        /// <summary>
        /// Read alone, this returns only its own field; a caller wanting both hover colors must
        /// read ComboBoxItemHoverBackColor1 and this one separately.
        /// </summary>
        System.Drawing.Color comboBoxItemHoverBackColor2;
        public override System.Drawing.Color ComboBoxItemHoverBackColor2
        {
            get
            {
                return comboBoxItemHoverBackColor2;
            }
            set
            {
                comboBoxItemHoverBackColor2 = value;
            }
        }
        /// <summary>
        /// Color is a value type, so the setter stores a copy of the struct passed in; the assigned
        /// value cannot be changed afterwards except by another assignment.
        /// </summary>
        System.Drawing.Color comboBoxItemBorderColor;
        public override System.Drawing.Color ComboBoxItemBorderColor
        {
            get
            {
                return comboBoxItemBorderColor;
            }
            set
            {
                comboBoxItemBorderColor = value;
            }
        }
        /// <summary>
        /// Distinct from ComboBoxTextColor; text inside the item list and text in the box come from
        /// two fields.
        /// </summary>
        System.Drawing.Color comboBoxItemTextColor;
        public override System.Drawing.Color ComboBoxItemTextColor
        {
            get
            {
                return comboBoxItemTextColor;
            }
            set
            {
                comboBoxItemTextColor = value;
            }
        }
        #endregion

        #region "ScrollBar"

        /// <summary>
        /// The scroll bar values below follow the same pattern: one private field per public
        /// override, returned and stored unchanged.
        /// </summary>
        System.Drawing.Color scrollBarBackColor;
        public override System.Drawing.Color ScrollBarBackColor
        {
            get
            {
                return scrollBarBackColor;
            }
            set
            {
                scrollBarBackColor = value;
            }
        }
        /// <summary>
        /// Idle and mouse-over thumb colors are two fields; choosing between them is left to the
        /// caller, since this class keeps no hover state of its own.
        /// </summary>
        System.Drawing.Color scrollBarThumbColorIdle;
        public override System.Drawing.Color ScrollBarThumbColorIdle
        {
            get
            {
                return scrollBarThumbColorIdle;
            }
            set
            {
                scrollBarThumbColorIdle = value;
            }
        }
        /// <summary>
        /// Assigning this does not touch ScrollBarThumbColorIdle, so leaving it unset yields
        /// Color.Empty for the hover case even when the idle color is set.
        /// </summary>
        System.Drawing.Color scrollBarThumbColorMouseOver;
        public override System.Drawing.Color ScrollBarThumbColorMouseOver
        {
            get
            {
                return scrollBarThumbColorMouseOver;
            }
            set
            {
                scrollBarThumbColorMouseOver = value;
            }
        }
        /// <summary>
        /// The two thumb line colors are stored as a pair of unrelated fields; no ordering or
        /// relation between them is enforced.
        /// </summary>
        System.Drawing.Color scrollBarThumbLineColor1;
        public override System.Drawing.Color ScrollBarThumbLineColor1
        {
            get
            {
                return scrollBarThumbLineColor1;
            }
            set
            {
                scrollBarThumbLineColor1 = value;
            }
        }
        System.Drawing.Color scrollBarThumbLineColor2;
        public override System.Drawing.Color ScrollBarThumbLineColor2
        {
            get
            {
                return scrollBarThumbLineColor2;
            }
            set
            {
                scrollBarThumbLineColor2 = value;
            }
        }
        /// <summary>
        /// Kept separate from the thumb fill colors, so the border does not follow changes to the
        /// idle or mouse-over color.
        /// </summary>
        System.Drawing.Color scrollBarThumbBorderColor;
        public override System.Drawing.Color ScrollBarThumbBorderColor
        {
            get
            {
                return scrollBarThumbBorderColor;
            }
            set
            {
                scrollBarThumbBorderColor = value;
            }
        }
        /// <summary>
        /// Arrow colors mirror the thumb's idle and hover split: two fields, with the caller
        /// deciding which to read.
        /// </summary>
        System.Drawing.Color scrollBarArrowColorIdle;
        public override System.Drawing.Color ScrollBarArrowColorIdle
        {
            get
            {
                return scrollBarArrowColorIdle;
            }
            set
            {
                scrollBarArrowColorIdle = value;
            }
        }
        /// <summary>
        /// Like every setter here, this one raises no notification, so anything that has already
        /// read the arrow color keeps its earlier value until it reads again.
        /// </summary>
        System.Drawing.Color scrollBarArrowColorHover;
        public override System.Drawing.Color ScrollBarArrowColorHover
        {
            get
            {
                return scrollBarArrowColorHover;
            }
            set
            {
                scrollBarArrowColorHover = value;
            }
        }
        #endregion

        #region "LinkLabel"

        /// <summary>
        /// The field is declared as System.Drawing.Color while the property uses the short name
        /// Color through the file's using directive; both name the same type.
        /// </summary>
        System.Drawing.Color linkLabelBackColor;
        public override Color LinkLabelBackColor
        {
            get
            {
                return linkLabelBackColor;
            }
            set
            {
                linkLabelBackColor = value;
            }
        }
        /// <summary>
        /// The normal and focused fore colors are two fields; nothing here switches between them.
        /// </summary>
        System.Drawing.Color linkLabelForeColor;
        public override Color LinkLabelForeColor
        {
            get
            {
                return linkLabelForeColor;
            }
            set
            {
                linkLabelForeColor = value;
            }
        }
        System.Drawing.Color linkLabelForeColorFocus;
        public override Color LinkLabelForeColorFocus
        {
            get
            {
                return linkLabelForeColorFocus;
            }
            set
            {
                linkLabelForeColorFocus = value;
            }
        }
        /// <summary>
        /// The alert link colors form their own pair and do not fall back to LinkLabelForeColor
        /// when unset; they read as Color.Empty instead.
        /// </summary>
        System.Drawing.Color alertLinkLabelForeColor;
        public override Color AlertLinkLabelForeColor
        {
            get
            {
                return alertLinkLabelForeColor;
            }
            set
            {
                alertLinkLabelForeColor = value;
            }
        }
        System.Drawing.Color alertLinkLabelForeColorFocus;
        public override Color AlertLinkLabelForeColorFocus
        {
            get
            {
                return alertLinkLabelForeColorFocus;
            }
            set
            {
                alertLinkLabelForeColorFocus = value;
            }
        }

        #endregion

        #region "AutoCompleteTextBox"
        /// <summary>
        /// The autocomplete values below store each color and the search image without checks, in
        /// the same get-and-set form as the rest of the file.
        /// </summary>
        System.Drawing.Color autoCompleteTextBoxBorderColor;
        public override Color AutoCompleteTextBox_BorderColor
        {
            get
            {
                return autoCompleteTextBoxBorderColor;
            }
            set
            {
                autoCompleteTextBoxBorderColor = value;
            }
        }
        System.Drawing.Color autoCompleteTextBoxBackColor;
        public override Color AutoCompleteTextBox_BackColor
        {
            get
            {
                return autoCompleteTextBoxBackColor;
            }
            set
            {
                autoCompleteTextBoxBackColor = value;
            }
        }
        /// <summary>
        /// The menu and search back colors are distinct from AutoCompleteTextBox_BackColor, so
        /// three separate back colors must each be assigned.
        /// </summary>
        System.Drawing.Color autoCompleteTextBoxMenuBackColor;
        public override Color AutoCompleteTextBox_MenuBackColor
        {
            get
            {
                return autoCompleteTextBoxMenuBackColor;
            }
            set
            {
                autoCompleteTextBoxMenuBackColor = value;
            }
        }
        System.Drawing.Color autoCompleteTextBoxSearchBackColor;
        public override Color AutoCompleteTextBox_SearchBackColor
        {
            get
            {
                return autoCompleteTextBoxSearchBackColor;
            }
            set
            {
                autoCompleteTextBoxSearchBackColor = value;
            }
        }
        System.Drawing.Color autoCompleteTextBoxForeColor;
        public override Color AutoCompleteTextBox_ForeColor
        {
            get
            {
                return autoCompleteTextBoxForeColor;
            }
            set
            {
                autoCompleteTextBoxForeColor = value;
            }
        }
        /// <summary>
        /// Unlike the Color fields, this holds a reference to an Image object and stays null until
        /// assigned.
        /// </summary>
        System.Drawing.Image autoCompleteTextBoxSearchImage;
        /// <summary>
        /// The getter returns the very Image object stored, not a copy, so anything done to that
        /// object through one reference shows through every other; the theme also takes no part in
        /// its lifetime.
        /// </summary>
        public override Image AutoCompleteTextBox_SearchImage
        {
            get
            {
                return autoCompleteTextBoxSearchImage;
            }
            set
            {
                autoCompleteTextBoxSearchImage = value;
            }
        }
        /// <summary>
        /// The selected-item border and its two back colors are three independent fields; setting
        /// the border leaves both back colors as they were.
        /// </summary>
        System.Drawing.Color autoCompleteTextBoxSelectedItemBorderColor;
        public override Color AutoCompleteTextBox_SelectedItemBorderColor
        {
            get
            {
                return autoCompleteTextBoxSelectedItemBorderColor;
            }
            set
            {
                autoCompleteTextBoxSelectedItemBorderColor = value;
            }
        }
        /// <summary>
        /// The two back colors are not compared or blended here; the pair is kept exactly as
        /// assigned.
        /// </summary>
        System.Drawing.Color autoCompleteTextBoxSelectedItemBackColor1;
        public override Color AutoCompleteTextBox_SelectedItemBackColor1
        {
            get
            {
                return autoCompleteTextBoxSelectedItemBackColor1;
            }
            set
            {
                autoCompleteTextBoxSelectedItemBackColor1 = value;
            }
        }
        System.Drawing.Color autoCompleteTextBoxSelectedItemBackColor2;
        public override Color AutoCompleteTextBox_SelectedItemBackColor2
        {
            get
            {
                return autoCompleteTextBoxSelectedItemBackColor2;
            }
            set
            {
                autoCompleteTextBoxSelectedItemBackColor2 = value;
            }
        }

        #endregion

        #region "GroupBox"

        /// <summary>
        /// Group box values are stored the same way; an unset border reads as Color.Empty rather
        /// than falling back to another theme color.
        /// </summary>
        System.Drawing.Color groupBoxBorderColor;
        public override Color GroupBox_BorderColor
        {
            get
            {
                return groupBoxBorderColor;
            }
            set
            {
                groupBoxBorderColor = value;
            }
        }

        /// <summary>
        /// A separate field from GroupBox_BorderColor, so changing the border never changes this
        /// color or the reverse.
        /// </summary>
        System.Drawing.Color groupBoxCustomBackColor;
        public override Color GroupBox_CustomBackColor
        {
            get
            {
                return groupBoxCustomBackColor;
            }
            set
            {
                groupBoxCustomBackColor = value;
            }
        }

        #endregion

        #region "ListBox"

        /// <summary>
        /// The list box block keeps back and fore colors plus two parallel sets for selected and
        /// hovered items.
        /// </summary>
        System.Drawing.Color listBoxBackColor;
        public override Color ListBox_BackColor
        {
            get
            {
                return listBoxBackColor;
            }
            set
            {
                listBoxBackColor = value;
            }
        }
        System.Drawing.Color listBoxForeColor;
        public override Color ListBox_ForeColor
        {
            get
            {
                return listBoxForeColor;
            }
            set
            {
                listBoxForeColor = value;
            }
        }
        /// <summary>
        /// The selected-item trio of border and two back colors is independent from the hover trio
        /// further down, so a selected item and a hovered one can look different.
        /// </summary>
        System.Drawing.Color listBoxSelectedItemBorderColor;
        public override Color ListBox_SelectedItem_BorderColor
        {
            get
            {
                return listBoxSelectedItemBorderColor;
            }
            set
            {
                listBoxSelectedItemBorderColor = value;
            }
        }
        System.Drawing.Color listBoxSelectedItemBackColor1;
        public override Color ListBox_SelectedItem_BackColor1
        {
            get
            {
                return listBoxSelectedItemBackColor1;
            }
            set
            {
                listBoxSelectedItemBackColor1 = value;
            }
        }
        System.Drawing.Color listBoxSelectedItemBackColor2;
        public override Color ListBox_SelectedItem_BackColor2
        {
            get
            {
                return listBoxSelectedItemBackColor2;
            }
            set
            {
                listBoxSelectedItemBackColor2 = value;
            }
        }
        /// <summary>
        /// The hover set mirrors the selected set field for field, but the two sets share no
        /// storage.
        /// </summary>
        System.Drawing.Color listBoxHoverItemBorderColor;
        public override Color ListBox_HoverItem_BorderColor
        {
            get
            {
                return listBoxHoverItemBorderColor;
            }
            set
            {
                listBoxHoverItemBorderColor = value;
            }
        }
        System.Drawing.Color listBoxHoverItemBackColor1;
        public override Color ListBox_HoverItem_BackColor1
        {
            get
            {
                return listBoxHoverItemBackColor1;
            }
            set
            {
                listBoxHoverItemBackColor1 = value;
            }
        }
        /// <summary>
        /// Last of the list box values; like the others it returns only what was last assigned, or
        /// Color.Empty.
        /// </summary>
        System.Drawing.Color listBoxHoverItemBackColor2;
        public override Color ListBox_HoverItem_BackColor2
        {
            get
            {
                return listBoxHoverItemBackColor2;
            }
            set
            {
                listBoxHoverItemBackColor2 = value;
            }
        }

        #endregion

        #region "TextButton"

        /// <summary>
        /// These headline colors sit under the "TextButton" region but are unrelated fields; the
        /// region label has no effect on how they are stored or reached.
        /// </summary>
        System.Drawing.Color headlineForeColor;
        public override Color Headline_ForeColor
        {
            get
            {
                return headlineForeColor;
            }
            set
            {
                headlineForeColor = value;
            }
        }

        /// <summary>
        /// Distinct from Headline_ForeColor, so the two headline colors can differ and must both be
        /// set.
        /// </summary>
        System.Drawing.Color headlineTextForeColor;
        public override Color Headline_TextForeColor
        {
            get
            {
                return headlineTextForeColor;
            }
            set
            {
                headlineTextForeColor = value;
            }
        }

        /// <summary>
        /// The text button's border, fore and hover fore colors are three fields with no rule tying
        /// them together.
        /// </summary>
        System.Drawing.Color textButtonButtonBorderColor;
        public override Color TextButton_ButtonBorderColor
        {
            get
            {
                return textButtonButtonBorderColor;
            }
            set
            {
                textButtonButtonBorderColor = value;
            }
        }

        System.Drawing.Color textButtonButtonForeColor;
        public override Color TextButton_ButtonForeColor
        {
            get
            {
                return textButtonButtonForeColor;
            }
            set
            {
                textButtonButtonForeColor = value;
            }
        }

        /// <summary>
        /// Hover fore color is kept apart from TextButton_ButtonForeColor; nothing here chooses
        /// between them.
        /// </summary>
        System.Drawing.Color textButtonButtonForeColorHover;
        public override Color TextButton_ButtonForeColorHover
        {
            get
            {
                return textButtonButtonForeColorHover;
            }
            set
            {
                textButtonButtonForeColorHover = value;
            }
        }

        #endregion

        #region "ColorPicker"

        /// <summary>
        /// The color picker keeps enabled and disabled borders as two separate fields.
        /// </summary>
        System.Drawing.Color colorPickerBorderColor;
        public override Color ColorPicker_BorderColor
        {
            get
            {
                return colorPickerBorderColor;
            }
            set
            {
                colorPickerBorderColor = value;
            }
        }

        /// <summary>
        /// Not derived from ColorPicker_BorderColor; left unassigned it reads as Color.Empty.
        /// </summary>
        System.Drawing.Color colorPickerDisabledBorderColor;
        public override Color ColorPicker_DisabledBorderColor
        {
            get
            {
                return colorPickerDisabledBorderColor;
            }
            set
            {
                colorPickerDisabledBorderColor = value;
            }
        }

        System.Drawing.Color colorPickerBackColor;
        public override Color ColorPicker_BackColor
        {
            get
            {
                return colorPickerBackColor;
            }
            set
            {
                colorPickerBackColor = value;
            }
        }
        /// <summary>
        /// The "more colors" values form their own group of border, two back colors and a fore
        /// color, apart from the picker's own back and border.
        /// </summary>
        System.Drawing.Color colorPickerMoreColorsBorderColor;
        public override Color ColorPicker_MoreColors_BorderColor
        {
            get
            {
                return colorPickerMoreColorsBorderColor;
            }
            set
            {
                colorPickerMoreColorsBorderColor = value;
            }
        }

        /// <summary>
        /// BackColor1 and BackColor2 are stored apart; any blending of the two is left to the
        /// caller.
        /// </summary>
        System.Drawing.Color colorPickerMoreColorsBackColor1;
        public override Color ColorPicker_MoreColors_BackColor1
        {
            get
            {
                return colorPickerMoreColorsBackColor1;
            }
            set
            {
                colorPickerMoreColorsBackColor1 = value;
            }
        }

        System.Drawing.Color colorPickerMoreColorsBackColor2;
        public override Color ColorPicker_MoreColors_BackColor2
        {
            get
            {
                return colorPickerMoreColorsBackColor2;
            }
            set
            {
                colorPickerMoreColorsBackColor2 = value;
            }
        }

        System.Drawing.Color colorPickerMoreColorsForeColor;
        public override Color ColorPicker_MoreColors_ForeColor
        {
            get
            {
                return colorPickerMoreColorsForeColor;
            }
            set
            {
                colorPickerMoreColorsForeColor = value;
            }
        }

        /// <summary>
        /// The color box border is its own field, separate from both picker borders above.
        /// </summary>
        System.Drawing.Color colorPickerColorBoxBorderColor;
        public override Color ColorPicker_ColorBox_BorderColor
        {
            get
            {
                return colorPickerColorBoxBorderColor;
            }
            set
            {
                colorPickerColorBoxBorderColor = value;
            }
        }

        #endregion


        #region "Separator"

        /// <summary>
        /// Backing field for the separator color; it starts at Color.Empty and is changed only
        /// through the property below.
        /// </summary>
        System.Drawing.Color verticalSeparatorBackColor;
        /// <summary>
        /// Gets or sets the verticalseparator backcolor.
        /// </summary>
        /// <value>The verticalseparator backcolor.</value>
        public override System.Drawing.Color VerticalSeparator_BackColor
        {
            get
            {
                return verticalSeparatorBackColor;
            }
            set
            {
                verticalSeparatorBackColor = value;
            }
        }

        #endregion

        #region "TextBox"

        /// <summary>
        /// These numeric box values sit in the "TextBox" region; the region has no effect on
        /// storage or access.
        /// </summary>
        System.Drawing.Color numericUpDownBorderColor;
        public override Color NumericUpDown_BorderColor
        {
            get
            {
                return numericUpDownBorderColor;
            }
            set
            {
                numericUpDownBorderColor = value;
            }
        }

        System.Drawing.Color numericUpDownBackColor;
        /// <summary>
        /// Declared with the full System.Drawing.Color name while its neighbors use Color; the type
        /// is the same, so the override still matches the base member.
        /// </summary>
        public override System.Drawing.Color NumericUpDown_BackColor
        {
            get
            {
                return numericUpDownBackColor;
            }
            set
            {
                numericUpDownBackColor = value;
            }
        }

        /// <summary>
        /// Fore color kept apart from the border and back color above; all three must be assigned
        /// on their own.
        /// </summary>
        System.Drawing.Color numericUpDownForeColor;
        public override Color NumericUpDown_ForeColor
        {
            get
            {
                return numericUpDownForeColor;
            }
            set
            {
                numericUpDownForeColor = value;
            }
        }

        #endregion

        #region "DatePicker"

        /// <summary>
        /// The date picker's images are references that stay null until assigned; the getters
        /// return the same objects that were set.
        /// </summary>
        System.Drawing.Image datePickerShowDropDownImage;
        public override Image DatePicker_ShowDropDownImage
        {
            get
            {
                return datePickerShowDropDownImage;
            }
            set
            {
                datePickerShowDropDownImage = value;
            }
        }
        /// <summary>
        /// Next and previous images are two separate references; assigning one leaves the other
        /// null if it was never set.
        /// </summary>
        System.Drawing.Image datePickerCalenderNextImage;
        public override Image DatePicker_Calender_NextImage
        {
            get
            {
                return datePickerCalenderNextImage;
            }
            set
            {
                datePickerCalenderNextImage = value;
            }
        }
        System.Drawing.Image datePickerCalenderPrevImage;
        public override Image DatePicker_Calender_PrevImage
        {
            get
            {
                return datePickerCalenderPrevImage;
            }
            set
            {
                datePickerCalenderPrevImage = value;
            }
        }
        /// <summary>
        /// The date picker's colors below are independent fields; none is computed from another.
        /// </summary>
        System.Drawing.Color datePickerBackColor;
        public override Color DatePicker_BackColor
        {
            get
            {
                return datePickerBackColor;
            }
            set
            {
                datePickerBackColor = value;
            }
        }

        System.Drawing.Color datePickerBorderColor;
        public override Color DatePicker_BorderColor
        {
            get
            {
                return datePickerBorderColor;
            }
            set
            {
                datePickerBorderColor = value;
            }
        }

        /// <summary>
        /// Week start and end colors are a pair of unrelated fields; no order or contrast between
        /// them is enforced.
        /// </summary>
        System.Drawing.Color datePickerWeekStartColor;
        public override Color DatePicker_Week_StartColor
        {
            get
            {
                return datePickerWeekStartColor;
            }
            set
            {
                datePickerWeekStartColor = value;
            }
        }

        System.Drawing.Color datePickerWeekEndColor;
        public override Color DatePicker_Week_EndColor
        {
            get
            {
                return datePickerWeekEndColor;
            }
            set
            {
                datePickerWeekEndColor = value;
            }
        }

        /// <summary>
        /// Kept apart from DatePicker_Day_ForeColor, so days outside the month do not follow the
        /// normal day color unless both are assigned.
        /// </summary>
        System.Drawing.Color datePickerNoneMonthDayForeColor;
        public override Color DatePicker_NoneMonthDay_ForeColor
        {
            get
            {
                return datePickerNoneMonthDayForeColor;
            }
            set
            {
                datePickerNoneMonthDayForeColor = value;
            }
        }

        /// <summary>
        /// The today color does not fall back to the selection or hover colors; unset, it reads as
        /// Color.Empty.
        /// </summary>
        System.Drawing.Color datePickerTodayBackColor;
        public override Color DatePicker_Today_BackColor
        {
            get
            {
                return datePickerTodayBackColor;
            }
            set
            {
                datePickerTodayBackColor = value;
            }
        }

        System.Drawing.Color datePickerDayForeColor;
        public override Color DatePicker_Day_ForeColor
        {
            get
            {
                return datePickerDayForeColor;
            }
            set
            {
                datePickerDayForeColor = value;
            }
        }
        /// <summary>
        /// Selection and hover back colors are separate fields; which applies at a given moment is
        /// up to the caller, since this class holds no selection state.
        /// </summary>
        System.Drawing.Color datePickerDaySelectionBackColor;
        public override Color DatePicker_Day_Selection_BackColor
        {
            get
            {
                return datePickerDaySelectionBackColor;
            }
            set
            {
                datePickerDaySelectionBackColor = value;
            }
        }
        System.Drawing.Color datePickerDayHoverBackColor;
        public override Color DatePicker_Day_Hover_BackColor
        {
            get
            {
                return datePickerDayHoverBackColor;
            }
            set
            {
                datePickerDayHoverBackColor = value;
            }
        }

        /// <summary>
        /// A general fore color stored apart from the day and masked-text fore colors, with no
        /// fallback between them.
        /// </summary>
        System.Drawing.Color datePickerForeColor;
        public override Color DatePicker_ForeColor
        {
            get
            {
                return datePickerForeColor;
            }
            set
            {
                datePickerForeColor = value;
            }
        }


        /// <summary>
        /// The calendar separator, back and day-label colors are three distinct fields with no
        /// shared storage.
        /// </summary>
        System.Drawing.Color datePickerCalenderSeparatorColor;
        public override Color DatePicker_Calender_SeparatorColor
        {
            get
            {
                return datePickerCalenderSeparatorColor;
            }
            set
            {
                datePickerCalenderSeparatorColor = value;
            }
        }

        System.Drawing.Color datePickerCalenderBackColor;
        public override Color DatePicker_Calender_BackColor
        {
            get
            {
                return datePickerCalenderBackColor;
            }
            set
            {
                datePickerCalenderBackColor = value;
            }
        }
        System.Drawing.Color datePickerCalenderDayLabelsBackColor;
        public override Color DatePicker_Calender_DayLabels_BackColor
        {
            get
            {
                return datePickerCalenderDayLabelsBackColor;
            }
            set
            {
                datePickerCalenderDayLabelsBackColor = value;
            }
        }
        /// <summary>
        /// Last of the date picker values; stored and returned exactly as assigned.
        /// </summary>
        System.Drawing.Color datePickerMaskedTextForeColor;
        public override Color DatePicker_MaskedText_ForeColor
        {
            get
            {
                return datePickerMaskedTextForeColor;
            }
            set
            {
                datePickerMaskedTextForeColor = value;
            }
        }
        #endregion


        #region "Form"

        /// <summary>
        /// Dialog body, footer line and footer back colors are three independent fields.
        /// </summary>
        System.Drawing.Color customDialogBoxBodyBackColor;
        public override Color CustomDialogBox_BodyBackColor
        {
            get
            {
                return customDialogBoxBodyBackColor;
            }
            set
            {
                customDialogBoxBodyBackColor = value;
            }
        }

        System.Drawing.Color customDialogBoxFooterLineBackColor;
        public override Color CustomDialogBox_FooterLineBackColor
        {
            get
            {
                return customDialogBoxFooterLineBackColor;
            }
            set
            {
                customDialogBoxFooterLineBackColor = value;
            }
        }

        System.Drawing.Color customDialogBoxFooterBackColor;
        public override Color CustomDialogBox_FooterBackColor
        {
            get
            {
                return customDialogBoxFooterBackColor;
            }
            set
            {
                customDialogBoxFooterBackColor = value;
            }
        }

        /// <summary>
        /// The rounded dialog border is separate from the dialog body colors above.
        /// </summary>
        System.Drawing.Color roundedDialogBorderColor;
        public override Color RoundedDialog_BorderColor
        {
            get
            {
                return roundedDialogBorderColor;
            }
            set
            {
                roundedDialogBorderColor = value;
            }
        }

        #endregion

        /// <summary>
        /// The dock panel values below lie outside any region; they follow the same get-and-set
        /// form as the rest of the file.
        /// </summary>
        System.Drawing.Color dockPanelBackColor;
        public override Color DockPanelBackColor
        {
            get
            {
                return dockPanelBackColor;
            }
            set
            {
                dockPanelBackColor = value;
            }
        }

        System.Drawing.Color dockPanelInternalBorderColor;
        public override Color DockPanelInternalBorderColor
        {
            get
            {
                return dockPanelInternalBorderColor;
            }
            set
            {
                dockPanelInternalBorderColor = value;
            }
        }

        /// <summary>
        /// The three close images are separate references; each stays null until assigned, and the
        /// getter returns the stored object itself.
        /// </summary>
        System.Drawing.Image dockPanelInactiveClose;
        public override Image DockPanel_InactiveClose
        {
            get
            {
                return dockPanelInactiveClose;
            }
            set
            {
                dockPanelInactiveClose = value;
            }
        }

        System.Drawing.Image dockPanelActiveClose;
        public override Image DockPanel_ActiveClose
        {
            get
            {
                return dockPanelActiveClose;
            }
            set
            {
                dockPanelActiveClose = value;
            }
        }

        System.Drawing.Image dockPanelHighlightedClose;
        public override Image DockPanel_HighlightedClose
        {
            get
            {
                return dockPanelHighlightedClose;
            }
            set
            {
                dockPanelHighlightedClose = value;
            }
        }

        /// <summary>
        /// The auto-link images are one field per property with no lookup by color: each getter
        /// returns only its own reference.
        /// </summary>
        System.Drawing.Image dockPanelAutoLinkNoLink;
        public override Image DockPanel_AutoLink_NoLink
        {
            get
            {
                return dockPanelAutoLinkNoLink;
            }
            set
            {
                dockPanelAutoLinkNoLink = value;
            }
        }

        System.Drawing.Image dockPanelAutoLinkGreen;
        public override Image DockPanel_AutoLink_Green
        {
            get
            {
                return dockPanelAutoLinkGreen;
            }
            set
            {
                dockPanelAutoLinkGreen = value;
            }
        }

        System.Drawing.Image dockPanelAutoLinkRed;
        public override Image DockPanel_AutoLink_Red
        {
            get
            {
                return dockPanelAutoLinkRed;
            }
            set
            {
                dockPanelAutoLinkRed = value;
            }
        }

        System.Drawing.Image dockPanelAutoLinkBlue;
        public override Image DockPanel_AutoLink_Blue
        {
            get
            {
                return dockPanelAutoLinkBlue;
            }
            set
            {
                dockPanelAutoLinkBlue = value;
            }
        }

        System.Drawing.Image dockPanelAutoLinkBrown;
        public override Image DockPanel_AutoLink_Brown
        {
            get
            {
                return dockPanelAutoLinkBrown;
            }
            set
            {
                dockPanelAutoLinkBrown = value;
            }
        }

        System.Drawing.Image dockPanelAutoLinkYellow;
        public override Image DockPanel_AutoLink_Yellow
        {
            get
            {
                return dockPanelAutoLinkYellow;
            }
            set
            {
                dockPanelAutoLinkYellow = value;
            }
        }

        /// <summary>
        /// Active and inactive fore colors for the floating window are two fields, with the caller
        /// deciding which to read.
        /// </summary>
        System.Drawing.Color dockPanelFloatWindowActiveForeColor;
        public override Color DockPanel_FloatWindow_ActiveForeColor
        {
            get
            {
                return dockPanelFloatWindowActiveForeColor;
            }
            set
            {
                dockPanelFloatWindowActiveForeColor = value;
            }
        }

        System.Drawing.Color dockPanelFloatWindowInactiveForeColor;
        public override Color DockPanel_FloatWindow_InactiveForeColor
        {
            get
            {
                return dockPanelFloatWindowInactiveForeColor;
            }
            set
            {
                dockPanelFloatWindowInactiveForeColor = value;
            }
        }

        /// <summary>
        /// The border pair follows the same active and inactive split as the fore colors, in
        /// separate storage.
        /// </summary>
        System.Drawing.Color dockPanelFloatWindowActiveBorderColor;
        public override Color DockPanel_FloatWindow_ActiveBorderColor
        {
            get
            {
                return dockPanelFloatWindowActiveBorderColor;
            }
            set
            {
                dockPanelFloatWindowActiveBorderColor = value;
            }
        }

        System.Drawing.Color dockPanelFloatWindowInactiveBorderColor;
        public override Color DockPanel_FloatWindow_InactiveBorderColor
        {
            get
            {
                return dockPanelFloatWindowInactiveBorderColor;
            }
            set
            {
                dockPanelFloatWindowInactiveBorderColor = value;
            }
        }

        /// <summary>
        /// A single active back color stored apart from DockPanel_FloatWindow_ActiveBackColor1
        /// through 4; setting this one does not change those four.
        /// </summary>
        System.Drawing.Color dockPanelFloatWindowActiveBackColor;
        public override Color DockPanel_FloatWindow_ActiveBackColor
        {
            get
            {
                return dockPanelFloatWindowActiveBackColor;
            }
            set
            {
                dockPanelFloatWindowActiveBackColor = value;
            }
        }

        System.Drawing.Color dockPanelFloatWindowInactiveBackColor;
        public override Color DockPanel_FloatWindow_InactiveBackColor
        {
            get
            {
                return dockPanelFloatWindowInactiveBackColor;
            }
            set
            {
                dockPanelFloatWindowInactiveBackColor = value;
            }
        }

        /// <summary>
        /// The line separator colors are an active and inactive pair with no relation to the back
        /// colors.
        /// </summary>
        System.Drawing.Color dockPanelFloatWindowActiveLineSeparatorColor;
        public override Color DockPanel_FloatWindow_ActiveLineSeparatorColor
        {
            get
            {
                return dockPanelFloatWindowActiveLineSeparatorColor;
            }
            set
            {
                dockPanelFloatWindowActiveLineSeparatorColor = value;
            }
        }

        System.Drawing.Color dockPanelFloatWindowInactiveLineSeparatorColor;
        public override Color DockPanel_FloatWindow_InactiveLineSeparatorColor
        {
            get
            {
                return dockPanelFloatWindowInactiveLineSeparatorColor;
            }
            set
            {
                dockPanelFloatWindowInactiveLineSeparatorColor = value;
            }
        }

        /// <summary>
        /// The four numbered active back colors are distinct fields with no ordering or blending
        /// done here.
        /// </summary>
        System.Drawing.Color dockPanelFloatWindowActiveBackColor1;
        public override Color DockPanel_FloatWindow_ActiveBackColor1
        {
            get
            {
                return dockPanelFloatWindowActiveBackColor1;
            }
            set
            {
                dockPanelFloatWindowActiveBackColor1 = value;
            }
        }

        System.Drawing.Color dockPanelFloatWindowActiveBackColor2;
        public override Color DockPanel_FloatWindow_ActiveBackColor2
        {
            get
            {
                return dockPanelFloatWindowActiveBackColor2;
            }
            set
            {
                dockPanelFloatWindowActiveBackColor2 = value;
            }
        }

        System.Drawing.Color dockPanelFloatWindowActiveBackColor3;
        public override Color DockPanel_FloatWindow_ActiveBackColor3
        {
            get
            {
                return dockPanelFloatWindowActiveBackColor3;
            }
            set
            {
                dockPanelFloatWindowActiveBackColor3 = value;
            }
        }

        System.Drawing.Color dockPanelFloatWindowActiveBackColor4;
        public override Color DockPanel_FloatWindow_ActiveBackColor4
        {
            get
            {
                return dockPanelFloatWindowActiveBackColor4;
            }
            set
            {
                dockPanelFloatWindowActiveBackColor4 = value;
            }
        }

        /// <summary>
        /// The numbered inactive back colors mirror the active ones field for field but share no
        /// storage with them.
        /// </summary>
        System.Drawing.Color dockPanelFloatWindowInactiveBackColor1;
        public override Color DockPanel_FloatWindow_InactiveBackColor1
        {
            get
            {
                return dockPanelFloatWindowInactiveBackColor1;
            }
            set
            {
                dockPanelFloatWindowInactiveBackColor1 = value;
            }
        }

        System.Drawing.Color dockPanelFloatWindowInactiveBackColor2;
        public override Color DockPanel_FloatWindow_InactiveBackColor2
        {
            get
            {
                return dockPanelFloatWindowInactiveBackColor2;
            }
            set
            {
                dockPanelFloatWindowInactiveBackColor2 = value;
            }
        }

        System.Drawing.Color dockPanelFloatWindowInactiveBackColor3;
        public override Color DockPanel_FloatWindow_InactiveBackColor3
        {
            get
            {
                return dockPanelFloatWindowInactiveBackColor3;
            }
            set
            {
                dockPanelFloatWindowInactiveBackColor3 = value;
            }
        }

        System.Drawing.Color dockPanelFloatWindowInactiveBackColor4;
        public override Color DockPanel_FloatWindow_InactiveBackColor4
        {
            get
            {
                return dockPanelFloatWindowInactiveBackColor4;
            }
            set
            {
                dockPanelFloatWindowInactiveBackColor4 = value;
            }
        }

        /// <summary>
        /// The floating window's button images are references that start null and come back as the
        /// same objects that were assigned.
        /// </summary>
        System.Drawing.Image dockPanelFloatWindowInactiveClose;
        public override Image DockPanel_FloatWindow_InactiveClose
        {
            get
            {
                return dockPanelFloatWindowInactiveClose;
            }
            set
            {
                dockPanelFloatWindowInactiveClose = value;
            }
        }
        System.Drawing.Image dockPanelFloatWindowInactiveMaximize;
        public override Image DockPanel_FloatWindow_InactiveMaximize
        {
            get
            {
                return dockPanelFloatWindowInactiveMaximize;
            }
            set
            {
                dockPanelFloatWindowInactiveMaximize = value;
            }
        }

        System.Drawing.Image dockPanelFloatWindowInactiveRestore;
        public override Image DockPanel_FloatWindow_InactiveRestore
        {
            get
            {
                return dockPanelFloatWindowInactiveRestore;
            }
            set
            {
                dockPanelFloatWindowInactiveRestore = value;
            }
        }

        System.Drawing.Image dockPanelFloatWindowInactiveMinimize;
        public override Image DockPanel_FloatWindow_InactiveMinimize
        {
            get
            {
                return dockPanelFloatWindowInactiveMinimize;
            }
            set
            {
                dockPanelFloatWindowInactiveMinimize = value;
            }
        }

        System.Drawing.Image dockPanelFloatWindowInactiveOptions;
        public override Image DockPanel_FloatWindow_InactiveOptions
        {
            get
            {
                return dockPanelFloatWindowInactiveOptions;
            }
            set
            {
                dockPanelFloatWindowInactiveOptions = value;
            }
        }

        /// <summary>
        /// The active button images are stored apart from the inactive ones, so assigning an
        /// inactive image never fills the matching active one.
        /// </summary>
        System.Drawing.Image dockPanelFloatWindowActiveClose;
        public override Image DockPanel_FloatWindow_ActiveClose
        {
            get
            {
                return dockPanelFloatWindowActiveClose;
            }
            set
            {
                dockPanelFloatWindowActiveClose = value;
            }
        }

        System.Drawing.Image dockPanelFloatWindowActiveMaximize;
        public override Image DockPanel_FloatWindow_ActiveMaximize
        {
            get
            {
                return dockPanelFloatWindowActiveMaximize;
            }
            set
            {
                dockPanelFloatWindowActiveMaximize = value;
            }
        }

        System.Drawing.Image dockPanelFloatWindowActiveRestore;
        public override Image DockPanel_FloatWindow_ActiveRestore
        {
            get
            {
                return dockPanelFloatWindowActiveRestore;
            }
            set
            {
                dockPanelFloatWindowActiveRestore = value;
            }
        }

        /// <summary>
        /// Last member of this part; like every image property here, the setter keeps the reference
        /// given and the getter returns it.
        /// </summary>
        System.Drawing.Image dockPanelFloatWindowActiveMinimize;
        public override Image DockPanel_FloatWindow_ActiveMinimize
        {
            get
            {
                return dockPanelFloatWindowActiveMinimize;
            }
            set
            {
                dockPanelFloatWindowActiveMinimize = value;
            }
        }
    }
}
