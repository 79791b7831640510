/*
 * Builds a user control for editing a chart object's text font: colour, size, bold and italic
 * style, and vertical and horizontal alignment. SetProperties reads a FontMapper from the given
 * object through the property named by PropertyName. It then picks which editors to show by
 * checking the object's type for five named properties, lays them out in up to two rows, and loads
 * each one from the font. Each editor's handler stores the user's choice in TextSize, TextStyle,
 * VerticalAlign or HorizontalAlign, and raises TextSettingsChanged with PropertyName. PropertyName
 * has to be set before SetProperties runs, because it is the key used to fetch the font.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ChartControl4.Views.Controls.CustomControls.CustomPreviewColorSettingsControl;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomFlatButton;
using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;
using FontMapper = RalreVel.TickerDrawing.TechnicalDrawing.FontMapper;

namespace ChartControl4.Views.Controls.CustomControls.TextSettings
{
    /// <summary>
    /// A settings panel whose public properties hold the user's latest choices. Listeners read them
    /// when TextSettingsChanged fires.
    /// </summary>
    public class TextSettingsControl : UserControl
    {
        #region Fields

        /// <summary>
        /// The string argument is the control's PropertyName, so one listener can serve several of
        /// these controls and tell which font property changed.
        /// </summary>
        public delegate void TextSettingsEventHandler(object sender, string propertyName);
        public event TextSettingsEventHandler TextSettingsChanged;

        /// <summary>
        /// Name of the property on the edited object that holds its FontMapper. SetProperties reads
        /// the font through it, and every change event reports it.
        /// </summary>
        private string _propertyName;
        /// <summary>
        /// Written only by the size combo handler, from the theme size of the chosen item.
        /// </summary>
        private float _textSize;
        /// <summary>
        /// Written only by the bold/italic click handler, so it keeps its default value until one
        /// of those buttons is clicked.
        /// </summary>
        private FontStyle _textStyle;
        private StringAlignment _verticalAlign;
        private StringAlignment _horizontalAlign;

        // Other fields.
        private CustomLabel _lblForeColor;
        /// <summary>
        /// Owns the colour choice itself; TextColor reads and writes this control's Color directly,
        /// with no backing field here.
        /// </summary>
        private PreviewColorSettingsControl _previewColorSettingsControl;
        private CustomComboBox _cmboSizeOptions;
        private CustomFlatButton _btnBoldButton;
        private CustomFlatButton _btnItalicButton;
        private CustomLabel _lblAlignment;
        private CustomComboBox _cmboVerticalAlignOptions;
        private CustomComboBox _cmboHorizontalAlignOptions;
        /// <summary>
        /// The only container disposed in Dispose; the child controls are reached through Controls
        /// instead.
        /// </summary>
        private IContainer _components;

        #endregion

        #region Public Properties

        public string PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }

        /// <summary>
        /// Passes straight through to the preview control, so the value is whatever that control
        /// currently shows.
        /// </summary>
        public Color TextColor
        {
            get { return _previewColorSettingsControl.Color; }
            set { _previewColorSettingsControl.Color = value; }
        }

        public float TextSize
        {
            get { return _textSize; }
            set { _textSize = value; }
        }

        public FontStyle TextStyle
        {
            get { return _textStyle; }
            set { _textStyle = value; }
        }

        public StringAlignment VerticalAlign
        {
            get { return _verticalAlign; }
            set { _verticalAlign = value; }
        }

        public StringAlignment HorizontalAlign
        {
            get { return _horizontalAlign; }
            set { _horizontalAlign = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters: InitializeComponent sets the 320x88 size that SetProperties later
        /// halves into row heights, and SetControlsText needs the labels that InitDesigner creates.
        /// </summary>
        public TextSettingsControl()
        {
            InitializeComponent();

            InitDesigner();

            SetControlsText();
        }

        #endregion

        #region InitDesigner

        // Initialize controls.
        private void InitDesigner()
        {
            // Labels use a non-resizable theme font so their fixed 35 and 100 pixel widths stay
            // valid.
            _lblForeColor = new CustomLabel
            {
                Size = new Size(35, 20),
                FontMapper = Main.CurrentTheme.NormalFont,
                NonResizableFont = true,
                LabelForeColor = Main.CurrentTheme.TextSettingsControl_Label_ForeColor
            };

            // Transparency is hidden, so the colour editor offers no alpha choice. SetProperties
            // still passes the brush alpha to it.
            _previewColorSettingsControl = new PreviewColorSettingsControl { ShowTransparency = false };
            // Colour changes are forwarded as TextSettingsChanged by the handler below.
            _previewColorSettingsControl.PreviewColorSettingsChanged += PreviewColorSettingsControl_PreviewColorSettingsChanged;

            _cmboSizeOptions = new CustomComboBox(null) { Size = new Size(85, 24) };

            // The idle image is drawn at half opacity to show the unpressed state;
            // UpdateButtonProperties swaps it for the full image when the button is pressed.
            _btnBoldButton = new CustomFlatButton
            {
                Size = new Size(24, 24),
                Button_Image_Idle = DrawingUtils.SetImageOpacity(Main.CurrentTheme.Chart_Properties_TextTabSettings_Bold, 0.5f),
                Button_Image_Hover = Main.CurrentTheme.Chart_Properties_TextTabSettings_Bold,
                Button_BorderColor_Hover = Color.Transparent,
                Button_BackColor_Hover = Main.CurrentTheme.ListBox_SelectedItem_BackColor1
            };
            // Bold and italic share one click handler, which tells them apart through sender.
            _btnBoldButton.Click += BtnBoldItalic_Click;

            _btnItalicButton = new CustomFlatButton
            {
                Size = new Size(24, 24),
                Button_Image_Idle = DrawingUtils.SetImageOpacity(Main.CurrentTheme.Chart_Properties_TextTabSettings_Italic, 0.5f),
                Button_Image_Hover = Main.CurrentTheme.Chart_Properties_TextTabSettings_Italic,
                Button_BorderColor_Hover = Color.Transparent,
                Button_BackColor_Hover = Main.CurrentTheme.ListBox_SelectedItem_BackColor1
            };
            _btnItalicButton.Click += BtnBoldItalic_Click;

            _lblAlignment = new CustomLabel
            {
                Size = new Size(100, 20),
                FontMapper = Main.CurrentTheme.NormalFont,
                NonResizableFont = true,
                LabelForeColor = Main.CurrentTheme.TextSettingsControl_Label_ForeColor
            };

            _cmboVerticalAlignOptions = new CustomComboBox(null) { Size = new Size(85, 24) };

            _cmboHorizontalAlignOptions = new CustomComboBox(null) { Size = new Size(85, 24) };

            // Only creation and adding happen here; the real positions and visibility are set each
            // time SetProperties runs.
            Controls.Add(_lblForeColor);
            Controls.Add(_previewColorSettingsControl);
            Controls.Add(_cmboSizeOptions);
            Controls.Add(_btnBoldButton);
            Controls.Add(_btnItalicButton);
            Controls.Add(_lblAlignment);
            Controls.Add(_cmboVerticalAlignOptions);
            Controls.Add(_cmboHorizontalAlignOptions);
        }

        #endregion

        #region SetControlsText

        private void SetControlsText()
        {
            // Label texts come from chart resources through ArabizingFormText, which takes the
            // resource string and a number.
            _lblForeColor.Text = X18.Resources_Chart.ARABIC_FORMTEXT_CHART_PROPERTIES_TEXT_TAB_LABEL_COLOR_TO_ARABIC.ArabizingFormText(11);

            _lblAlignment.Text = X18.Resources_Chart.ARABIC_FORMTEXT_CHART_PROPERTIES_TEXT_TAB_ALIGN_LABEL_TO_ARABIC.ArabizingFormText(77);
        }

        #endregion

        #region SetControlsDirection

        /// <summary>
        /// Mirrors the layout for right-to-left display. Labels are pinned to the right edge, and
        /// every other control's left offset becomes its right offset. For example, with Width 320,
        /// a combo of width 85 at Left 115 moves to 320 - 85 - 115 = 120. Because it reads the
        /// current Left, it assumes SetProperties has just placed the controls in left-to-right
        /// order.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            _lblForeColor.Left = Width - _lblForeColor.Width;
            _previewColorSettingsControl.Left = Width - _previewColorSettingsControl.Width - _previewColorSettingsControl.Left;

            _cmboSizeOptions.Left = Width - _cmboSizeOptions.Width - _cmboSizeOptions.Left;
            _btnBoldButton.Left = Width - _btnBoldButton.Width - _btnBoldButton.Left;
            _btnItalicButton.Left = Width - _btnItalicButton.Width - _btnItalicButton.Left;

            _lblAlignment.Left = Width - _lblAlignment.Width;
            _cmboVerticalAlignOptions.Left = Width - _cmboVerticalAlignOptions.Width - _cmboVerticalAlignOptions.Left;
            _cmboHorizontalAlignOptions.Left = Width - _cmboHorizontalAlignOptions.Width - _cmboHorizontalAlignOptions.Left;
        }

        #endregion

        #region SetProperties

        /// <summary>
        /// Rebuilds the panel for one object. It fetches the FontMapper, sets each editor's
        /// visibility from a reflection check, places the text row and then the alignment row,
        /// fills each visible editor from the font, sets Height, and mirrors the layout for Arabic
        /// last. The direct cast throws if the value returned for PropertyName is of another type.
        /// </summary>
        public void SetProperties(BaseObject baseObject)
        {
            FontMapper objectFont = (FontMapper)ObjectUtils.GetPropertyValue(baseObject, PropertyName);

            bool fontColorPropertyNameIsFound   = ((baseObject.GetType().GetProperty("FontColor")    == null));
            bool sizePropertyNameIsFound        = ((baseObject.GetType().GetProperty("TextSize")     == null));
            bool stylePropertyNameIsFound       = ((baseObject.GetType().GetProperty("TextStyle")    == null));
            bool verticalPropertyNameIsFound    = ((baseObject.GetType().GetProperty("VerticalAlign")   == null));
            bool horizentalPropertyNameIsFound  = ((baseObject.GetType().GetProperty("HorizontalAlign") == null));

            _previewColorSettingsControl.Visible    = (fontColorPropertyNameIsFound);
            _cmboSizeOptions.Visible                = sizePropertyNameIsFound;
            _btnBoldButton.Visible                  = (stylePropertyNameIsFound);
            _btnItalicButton.Visible                = (stylePropertyNameIsFound);

            _cmboVerticalAlignOptions.Visible       = (verticalPropertyNameIsFound);
            _cmboHorizontalAlignOptions.Visible     = (horizentalPropertyNameIsFound);

            // Text settings
            int top = 0;
            // Each row is half the current height tall. With the initial height of 88, baseTop is
            // 44, the first row's centre line is at 22, and the second row's is at 66.
            int baseTop = Height / 2;
            int start = 0;
            // Editors start at x = 115, to the right of the labels at x = 0, with 5 pixels between
            // editors.
            int xPos = 115;
            int gap = 0 + 5;

            // Text & size & style.
            bool textSettingsIsFound = fontColorPropertyNameIsFound || sizePropertyNameIsFound || stylePropertyNameIsFound;
            _lblForeColor.Visible = textSettingsIsFound;
            if (textSettingsIsFound)
            {
                // Centres the label on the row and nudges it down 2 pixels. For example, a 20
                // pixel label in the first row of an 88 pixel control gets y = 0 + 22 - 10 + 2 =
                // 14.
                _lblForeColor.Location = new Point(start, (top + baseTop / 2 - _lblForeColor.Height / 2) + 2);
            }

            // currentXPos advances past each visible editor, so hidden editors leave no gap. For
            // example, a lone size combo at 115 with width 85 ends at 200, and bold then starts at
            // 205.
            int currentXPos = xPos;
            if (fontColorPropertyNameIsFound)
            {
                _previewColorSettingsControl.Location = new Point(currentXPos, top + baseTop / 2 - _previewColorSettingsControl.Height / 2);
                // The colour editor is loaded from the font's brush colour and alpha, not from
                // TextColor.
                _previewColorSettingsControl.SetProperties(objectFont.TextBrush.Color, objectFont.TextBrush.Alpha);
                currentXPos = _previewColorSettingsControl.Right + gap;
            }
            if (sizePropertyNameIsFound)
            {
                _cmboSizeOptions.Location = new Point(currentXPos, top + baseTop / 2 - _cmboSizeOptions.Height / 2);
                SetupTextSizeSettings(objectFont);
                currentXPos = _cmboSizeOptions.Right + gap;
            }
            if (stylePropertyNameIsFound)
            {
                _btnBoldButton.Location = new Point(currentXPos, top + baseTop / 2 - _btnBoldButton.Height / 2);
                // Italic is always placed right after bold, at bold's Right plus the gap: 205 + 24
                // + 5 = 234 in the example above.
                _btnItalicButton.Location = new Point(_btnBoldButton.Right + gap, top + baseTop / 2 - _btnItalicButton.Height / 2);
                SetupTextStyleSettings(objectFont);
                currentXPos = _btnItalicButton.Right + gap;
            }

            // Alignment settings
            bool alignmentPropertyNameFound = verticalPropertyNameIsFound || horizentalPropertyNameIsFound;
            _lblAlignment.Visible = alignmentPropertyNameFound;
            if (alignmentPropertyNameFound)
            {
                // The alignment row drops by one row height and restarts at the editor column.
                top = baseTop;
                currentXPos = xPos;
                _lblAlignment.Location = new Point(start, (top + baseTop / 2 - _lblAlignment.Height / 2) + 2);
            }
            if (verticalPropertyNameIsFound)
            {
                _cmboVerticalAlignOptions.Location = new Point(currentXPos, top + baseTop / 2 - _cmboVerticalAlignOptions.Height / 2);
                SetupVerticalAlignSettings(objectFont);
                currentXPos = _cmboVerticalAlignOptions.Right + gap;
            }
            if (horizentalPropertyNameIsFound)
            {
                _cmboHorizontalAlignOptions.Location = new Point(currentXPos, top + baseTop / 2 - _cmboHorizontalAlignOptions.Height / 2);
                // Horizontal is the last editor in its row, so currentXPos is not advanced
                // afterwards.
                SetupHorizontalSettings(objectFont);
            }

            // The height becomes one row, or two rows when the alignment row is shown (top then
            // equals baseTop). The next call derives baseTop from this new height.
            Height = top + baseTop;

            SetControlsDirection();
        }

        // Setup text size settings
        private void SetupTextSizeSettings(FontMapper objectFont)
        {
            int selectedIndex = 0;

            // The handler is detached before clearing and refilling, so rebuilding the items does
            // not raise changes. Detaching first also keeps repeated SetProperties calls from
            // leaving more than one subscription.
            _cmboSizeOptions.ComboBox_SelectedIndexChanged -= CmboSizeOptions_SelectedIndexChanged;
            _cmboSizeOptions.Items.Clear();
            FillTextSizeOptions();

            float fontSize = objectFont.TextFont.Size;

            if (Main.CurrentTheme.XXSmallFont.NonResizableFont.Size == fontSize)
            {
                selectedIndex = 0;
            }
            else if (Main.CurrentTheme.SmallFont.NonResizableFont.Size == fontSize)
            {
                selectedIndex = 1;
            }
            else if (Main.CurrentTheme.NormalFont.NonResizableFont.Size == fontSize)
            {
                selectedIndex = 2;
            }
            else if (Main.CurrentTheme.LargeFont.NonResizableFont.Size == fontSize - 1)
            {
                selectedIndex = 3;
            }
            else if (Main.CurrentTheme.Header2Font.NonResizableFont.Size == fontSize)
            {
                selectedIndex = 4;
            }

            // Reattached before SelectedIndex is assigned, so the assignment can reach the handler
            // and store TextSize from the selected entry.
            _cmboSizeOptions.ComboBox_SelectedIndexChanged += CmboSizeOptions_SelectedIndexChanged;

            _cmboSizeOptions.SelectedIndex = selectedIndex;
        }

        // Setup text style settings after setting the new text settings properties.
        private void SetupTextStyleSettings(FontMapper objectFont)
        {
            FontStyle fontStyle = objectFont.TextFont.Style;

            switch (fontStyle)
            {
                // The combined flag value must be checked as its own case, because a switch on
                // FontStyle matches exact values only.
                case FontStyle.Bold | FontStyle.Italic:
                    {
                        _btnBoldButton.IsClicked = true;
                        _btnItalicButton.IsClicked = true;
                    }
                    break;
                case FontStyle.Bold:
                    {
                        _btnBoldButton.IsClicked = true;
                    }
                    break;
                case FontStyle.Italic:
                    {
                        _btnItalicButton.IsClicked = true;
                    }
                    break;
            }

            UpdateButtonProperties(_btnBoldButton);
            UpdateButtonProperties(_btnItalicButton);
        }

        // Setup vertical align settings
        private void SetupVerticalAlignSettings(FontMapper objectFont)
        {
            int selectedIndex = 0;

            _cmboVerticalAlignOptions.ComboBox_SelectedIndexChanged -= CmboVerticalAlignOptions_SelectedIndexChanged;
            _cmboVerticalAlignOptions.Items.Clear();
            FillVerticalAlignOptions();

            switch (objectFont.LineAlignment)
            {
                case StringAlignment.Near:
                    {
                        selectedIndex = 0;
                    }
                    break;
                case StringAlignment.Center:
                    {
                        selectedIndex = 1;
                    }
                    break;
                case StringAlignment.Far:
                    {
                        selectedIndex = 2;
                    }
                    break;
            }

            _cmboVerticalAlignOptions.ComboBox_SelectedIndexChanged += CmboVerticalAlignOptions_SelectedIndexChanged;

            _cmboVerticalAlignOptions.SelectedIndex = selectedIndex;
        }

        // Setup horizontal settings
        private void SetupHorizontalSettings(FontMapper objectFont)
        {
            int selectedIndex = 0;

            _cmboHorizontalAlignOptions.ComboBox_SelectedIndexChanged -= CmboHorizontalAlignOptions_SelectedIndexChanged;
            _cmboHorizontalAlignOptions.Items.Clear();
            FillHorizontalAlignOptions();

            switch (objectFont.Alignment)
            {
                case StringAlignment.Near:
                    {
                        selectedIndex = 2;
                    }
                    break;
                case StringAlignment.Center:
                    {
                        selectedIndex = 1;
                    }
                    break;
                case StringAlignment.Far:
                    {
                        selectedIndex = 0;
                    }
                    break;
            }

            _cmboHorizontalAlignOptions.ComboBox_SelectedIndexChanged += CmboHorizontalAlignOptions_SelectedIndexChanged;

            _cmboHorizontalAlignOptions.SelectedIndex = selectedIndex;
        }

        #endregion

        #region Fill Combos

        // Fill text size options combo box
        private void FillTextSizeOptions()
        {
            // Each item pairs a value string, here the theme size as text, with the displayed
            // resource label.
            _cmboSizeOptions.Items.Add(new ExtendedComboBoxItem(Main.CurrentTheme.XXSmallFont.NonResizableFont.Size.ToString(),
                X18.Resources_Chart.ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_SIZE_XXSMALL_TO_ARABIC.ArabizingFormText(112)));
            _cmboSizeOptions.Items.Add(new ExtendedComboBoxItem(Main.CurrentTheme.SmallFont.NonResizableFont.Size.ToString(),
                X18.Resources_Chart.ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_SIZE_XSMALL_TO_ARABIC.ArabizingFormText(86)));
            _cmboSizeOptions.Items.Add(new ExtendedComboBoxItem(Main.CurrentTheme.NormalFont.NonResizableFont.Size.ToString(),
                X18.Resources_Chart.ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_SIZE_NORMAL_TO_ARABIC.ArabizingFormText(87)));
            // Large is offered as one point above the theme's LargeFont size. The matching code
            // and the handler apply the same + 1.
            _cmboSizeOptions.Items.Add(new ExtendedComboBoxItem((Main.CurrentTheme.LargeFont.NonResizableFont.Size + 1).ToString(),
                X18.Resources_Chart.ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_SIZE_LARGE_TO_ARABIC.ArabizingFormText(88)));
            _cmboSizeOptions.Items.Add(new ExtendedComboBoxItem(Main.CurrentTheme.Header2Font.NonResizableFont.Size.ToString(),
                X18.Resources_Chart.ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_SIZE_XLARGE_TO_ARABIC.ArabizingFormText(89)));
        }

        // Fill vertical align options combo box
        private void FillVerticalAlignOptions()
        {
            _cmboVerticalAlignOptions.Items.Add(new ExtendedComboBoxItem(StringAlignment.Near.ToString(),
                X18.Resources_Chart.ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_VERTICAL_NEAR_TO_ARABIC.ArabizingFormText(20)));
            _cmboVerticalAlignOptions.Items.Add(new ExtendedComboBoxItem(StringAlignment.Center.ToString(),
                X18.Resources_Chart.ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_VERTICAL_CENTER_TO_ARABIC.ArabizingFormText(21)));
            _cmboVerticalAlignOptions.Items.Add(new ExtendedComboBoxItem(StringAlignment.Far.ToString(),
                X18.Resources_Chart.ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_VERTICAL_FAR_TO_ARABIC.ArabizingFormText(22)));
        }

        // Fill horizontal align options combo box
        private void FillHorizontalAlignOptions()
        {
            // Far comes first, which puts index 0 on Far; see SetupHorizontalSettings.
            _cmboHorizontalAlignOptions.Items.Add(new ExtendedComboBoxItem(StringAlignment.Far.ToString(),
                X18.Resources_Chart.ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_HORIZONTAL_FAR_TO_ARABIC.ArabizingFormText(23)));
            _cmboHorizontalAlignOptions.Items.Add(new ExtendedComboBoxItem(StringAlignment.Center.ToString(),
                X18.Resources_Chart.ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_HORIZONTAL_CENTER_TO_ARABIC.ArabizingFormText(25)));
            _cmboHorizontalAlignOptions.Items.Add(new ExtendedComboBoxItem(StringAlignment.Near.ToString(),
                X18.Resources_Chart.ARABIC_CMBO_CHART_PROPERTIES_TEXT_TAB_HORIZONTAL_NEAR_TO_ARABIC.ArabizingFormText(24)));
        }

        #endregion

        #region Helper Functions

        // Update button properties
        private void UpdateButtonProperties(CustomFlatButton button)
        {
            if (button.IsClicked)
            {
                if (button == _btnBoldButton)
                {
                    _btnBoldButton.Button_Image_Idle = Main.CurrentTheme.Chart_Properties_TextTabSettings_Bold;
                }
                if (button == _btnItalicButton)
                {
                    _btnItalicButton.Button_Image_Idle = Main.CurrentTheme.Chart_Properties_TextTabSettings_Italic;
                }

                // The hover border is set too, so a pressed button keeps its selected border under
                // the mouse and an unpressed one keeps none.
                button.Button_BorderColor_Idle = button.Button_BorderColor_Hover = Main.CurrentTheme.ListBox_SelectedItem_BorderColor;
                button.Button_BackColor_Idle = Main.CurrentTheme.ListBox_SelectedItem_BackColor1;
            }
            else
            {
                if (button == _btnBoldButton)
                {
                    _btnBoldButton.Button_Image_Idle = DrawingUtils.SetImageOpacity(Main.CurrentTheme.Chart_Properties_TextTabSettings_Bold, 0.5f);
                }
                if (button == _btnItalicButton)
                {
                    _btnItalicButton.Button_Image_Idle = DrawingUtils.SetImageOpacity(Main.CurrentTheme.Chart_Properties_TextTabSettings_Italic, 0.5f);
                }
                button.Button_BorderColor_Idle = button.Button_BorderColor_Hover = Color.Transparent;
                button.Button_BackColor_Idle = Main.CurrentTheme.ListBox_BackColor;
            }
        }

        // Get the new font style.
        private FontStyle GetNewFontStyle()
        {
            if (_btnBoldButton.IsClicked && _btnItalicButton.IsClicked)
            {
                return FontStyle.Bold | FontStyle.Italic;
            }
            if (_btnBoldButton.IsClicked)
            {
                return FontStyle.Bold;
            }
            if (_btnItalicButton.IsClicked)
            {
                return FontStyle.Italic;
            }
            return FontStyle.Regular;
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// Colour has no stored field here, so listeners read TextColor, which reads the preview
        /// control.
        /// </summary>
        private void PreviewColorSettingsControl_PreviewColorSettingsChanged()
        {
            if (TextSettingsChanged != null)
                TextSettingsChanged(this, PropertyName);
        }

        /// <summary>
        /// Converts the selected index back to the theme size, in the same order as
        /// FillTextSizeOptions, adding 1 for Large. An index outside 0 to 4, such as -1, stores 0.
        /// </summary>
        private void CmboSizeOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            float tempValue = 0;
            switch (_cmboSizeOptions.SelectedIndex)
            {
                case 0:
                    {
                        tempValue = Main.CurrentTheme.XXSmallFont.NonResizableFont.Size;
                    }
                    break;
                case 1:
                    {
                        tempValue = Main.CurrentTheme.SmallFont.NonResizableFont.Size;
                    }
                    break;
                case 2:
                    {
                        tempValue = Main.CurrentTheme.NormalFont.NonResizableFont.Size;
                    }
                    break;
                case 3:
                    {
                        tempValue = Main.CurrentTheme.LargeFont.NonResizableFont.Size + 1;
                    }
                    break;
                case 4:
                    {
                        tempValue = Main.CurrentTheme.Header2Font.NonResizableFont.Size;
                    }
                    break;
            }

            TextSize = tempValue;

            if (TextSettingsChanged != null)
                TextSettingsChanged(this, PropertyName);
        }

        /// <summary>
        /// Toggles the clicked button, restyles it, and then recomputes TextStyle from both buttons
        /// before notifying listeners.
        /// </summary>
        private void BtnBoldItalic_Click(object sender, EventArgs e)
        {
            CustomFlatButton button = (CustomFlatButton)sender;

            if (!button.IsClicked)
            {
                button.IsClicked = true;
            }
            else
            {
                button.IsClicked = false;
            }

            UpdateButtonProperties(button);

            TextStyle = GetNewFontStyle();

            if (TextSettingsChanged != null)
                TextSettingsChanged(this, PropertyName);
        }

        /// <summary>
        /// Maps index 0, 1 and 2 to Near, Center and Far. Any other index keeps Near.
        /// </summary>
        private void CmboVerticalAlignOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            StringAlignment tempValue = StringAlignment.Near;
            switch (_cmboVerticalAlignOptions.SelectedIndex)
            {
                case 0:
                    {
                        tempValue = StringAlignment.Near;
                    }
                    break;
                case 1:
                    {
                        tempValue = StringAlignment.Center;
                    }
                    break;
                case 2:
                    {
                        tempValue = StringAlignment.Far;
                    }
                    break;
            }

            VerticalAlign = tempValue;

            if (TextSettingsChanged != null)
                TextSettingsChanged(this, PropertyName);
        }

        /// <summary>
        /// Uses the reversed order: index 0 is Far and 2 is Near. Any other index keeps Far.
        /// </summary>
        private void CmboHorizontalAlignOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            StringAlignment tempValue = StringAlignment.Far;
            switch (_cmboHorizontalAlignOptions.SelectedIndex)
            {
                case 0:
                    {
                        tempValue = StringAlignment.Far;
                    }
                    break;
                case 1:
                    {
                        tempValue = StringAlignment.Center;
                    }
                    break;
                case 2:
                    {
                        tempValue = StringAlignment.Near;
                    }
                    break;
            }

            HorizontalAlign = tempValue;

            if (TextSettingsChanged != null)
                TextSettingsChanged(this, PropertyName);
        }

        #endregion

        #region Required

        /// <summary>
        /// Only _components is disposed here; base.Dispose handles the child controls added to
        /// Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _components != null)
                _components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScaleMode.None keeps the pixel layout unscaled. The 320x88 size is the height
        /// SetProperties first splits into two rows of 44.
        /// </summary>
        private void InitializeComponent()
        {
            _components = new Container();

            AutoScaleMode = AutoScaleMode.None;
            Size = new Size(320, 88);
        }

        #endregion
    }
}
