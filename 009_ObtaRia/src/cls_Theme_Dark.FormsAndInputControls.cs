/*
 * Supplies the dark theme's images and colors for the main and child windows, the login screen,
 * message boxes, screenshot controls and the common input controls, by overriding the theme base
 * class's properties. Every property is a plain pass-through: its getter returns one backing field
 * and its setter overwrites that same field, with no checks, conversions, events or other side
 * effects. Code that holds the theme through the base type reaches these values by virtual
 * dispatch, so replacing the theme object changes every value callers see at once. No property
 * reads another's field, so values can be assigned in any order and changed at any time.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Dark : ObtaRia.cls_Theme
    {
        /// <summary>
        /// Main window images come in Inactive/Active pairs, each backed by its own field. The
        /// getter hands back the very Image reference last stored, not a copy, so disposing that
        /// object elsewhere also disposes what this theme returns.
        /// </summary>
        public override Image MainForm_InactiveClose
        {

            get { return mainFormInactiveCloseImage; }
            // A null value is stored as given; nothing here rejects it, so a null assigned here is
            // exactly what every reader of this property gets back.
            set { mainFormInactiveCloseImage = value; }
        }
        /// <summary>
        /// Active partner of the property above. The two write separate fields, so setting one
        /// never changes the other.
        /// </summary>
        public override Image MainForm_ActiveClose
        {

            get { return mainFormActiveCloseImage; }
            set { mainFormActiveCloseImage = value; }
        }
        /// <summary>
        /// Maximize image, inactive state. Which of the max or restore images a caller shows
        /// depends on window state, which nothing in these accessors tracks.
        /// </summary>
        public override Image MainForm_InactiveMax
        {

            get { return mainFormInactiveMaxImage; }
            set { mainFormInactiveMaxImage = value; }
        }
        public override Image MainForm_ActiveMax
        {

            get { return mainFormActiveMaxImage; }
            set { mainFormActiveMaxImage = value; }
        }
        /// <summary>
        /// Restore images are stored apart from the max images above, so a caller that toggles
        /// between them must read both pairs.
        /// </summary>
        public override Image MainForm_InactiveRestore
        {

            get { return mainFormInactiveRestoreImage; }
            set { mainFormInactiveRestoreImage = value; }
        }
        public override Image MainForm_ActiveRestore
        {

            get { return mainFormActiveRestoreImage; }
            set { mainFormActiveRestoreImage = value; }
        }
        /// <summary>
        /// Minimize image pair. The pattern matches the close and max pairs: one field per state,
        /// and no fallback from Active to Inactive when one is unset.
        /// </summary>
        public override Image MainForm_InactiveMin
        {

            get { return mainFormInactiveMinImage; }
            set { mainFormInactiveMinImage = value; }
        }
        public override Image MainForm_ActiveMin
        {

            get { return mainFormActiveMinImage; }
            set { mainFormActiveMinImage = value; }
        }
        /// <summary>
        /// Auto-hide expand and collapse each have their own Inactive/Active pair, so four fields
        /// cover this one feature.
        /// </summary>
        public override Image MainForm_InactiveAutoHideExpand
        {

            get { return mainFormInactiveAutoHideExpandImage; }
            set { mainFormInactiveAutoHideExpandImage = value; }
        }
        public override Image MainForm_ActiveAutoHideExpand
        {

            get { return mainFormActiveAutoHideExpandImage; }
            set { mainFormActiveAutoHideExpandImage = value; }
        }
        public override Image MainForm_InactiveAutoHideCollapse
        {

            get { return mainFormInactiveAutoHideCollapseImage; }
            set { mainFormInactiveAutoHideCollapseImage = value; }
        }
        public override Image MainForm_ActiveAutoHideCollapse
        {

            get { return mainFormActiveAutoHideCollapseImage; }
            set { mainFormActiveAutoHideCollapseImage = value; }
        }
        /// <summary>
        /// Expert mode has separate enter and exit image pairs, four fields in all.
        /// </summary>
        public override Image MainForm_InactiveEnterExpertMode
        {

            get { return mainFormInactiveEnterExpertModeImage; }
            set { mainFormInactiveEnterExpertModeImage = value; }
        }
        /// <summary>
        /// Callers must use the name MainForm_ActiveEnterExperMode exactly as it is written here;
        /// its backing field is mainFormActiveEnterExpertModeImage, the Active partner of
        /// MainForm_InactiveEnterExpertMode.
        /// </summary>
        public override Image MainForm_ActiveEnterExperMode
        {

            get { return mainFormActiveEnterExpertModeImage; }
            set { mainFormActiveEnterExpertModeImage = value; }
        }
        public override Image MainForm_InactiveExitExpertMode
        {

            get { return mainFormInactiveExitExpertModeImage; }
            set { mainFormInactiveExitExpertModeImage = value; }
        }
        public override Image MainForm_ActiveExitExpertMode
        {

            get { return mainFormActiveExitExpertModeImage; }
            set { mainFormActiveExitExpertModeImage = value; }
        }
        /// <summary>
        /// Record and stop-record each have an Inactive/Active pair, giving four independent image
        /// fields.
        /// </summary>
        public override Image MainForm_InactiveRecord
        {

            get { return mainFormInactiveRecordImage; }
            set { mainFormInactiveRecordImage = value; }
        }
        public override Image MainForm_ActiveRecord
        {

            get { return mainFormActiveRecordImage; }
            set { mainFormActiveRecordImage = value; }
        }
        public override Image MainForm_InactiveStopRecord
        {

            get { return mainFormInactiveStopRecordImage; }
            set { mainFormInactiveStopRecordImage = value; }
        }
        public override Image MainForm_ActiveStopRecord
        {

            get { return mainFormActiveStopRecordImage; }
            set { mainFormActiveStopRecordImage = value; }
        }
        /// <summary>
        /// Color is a value type, so the getter returns a copy; nothing a caller does with that
        /// copy reaches the stored field, and only the setter changes it.
        /// </summary>
        public override Color MainForm_BackColor
        {
            get { return mainFormBackColor; }
            set { mainFormBackColor = value; }
        }
        public override Color MainForm_BorderColor
        {
            get { return mainFormBorderColor; }
            set { mainFormBorderColor = value; }
        }
        /// <summary>
        /// The title has a single back color here plus two separate top-half colors below; all
        /// three are independent fields.
        /// </summary>
        public override Color MainForm_Title_BackColor
        {
            get { return mainFormTitleBackColor; }
            set { mainFormTitleBackColor = value; }
        }
        /// <summary>
        /// First of the two top-half title colors; 1 and 2 are separate fields and nothing here
        /// relates one to the other.
        /// </summary>
        public override Color MainForm_Title_TopHalf_BackColor1
        {
            get { return mainFormTitleTopHalfBackColor1; }
            set { mainFormTitleTopHalfBackColor1 = value; }
        }
        public override Color MainForm_Title_TopHalf_BackColor2
        {
            get { return mainFormTitleTopHalfBackColor2; }
            set { mainFormTitleTopHalfBackColor2 = value; }
        }
        /// <summary>
        /// Tick image for the auto-hide context menu, stored by reference like the other images.
        /// </summary>
        public override Image MainForm_AutoHideContextMenu_TickImage
        {
            get { return mainFormAutoHideContextMenuTickImage; }
            set { mainFormAutoHideContextMenuTickImage = value; }
        }
        /// <summary>
        /// Child window button images follow the same Inactive/Active pairing as the main window,
        /// but in their own fields, so changing a MainForm image never changes a ChildForm image.
        /// </summary>
        public override Image ChildForm_CloseButton_InactiveImage
        {
            get { return childFormCloseButtonInactiveImage; }
            set { childFormCloseButtonInactiveImage = value; }
        }
        public override Image ChildForm_CloseButton_ActiveImage
        {
            get { return childFormCloseButtonActiveImage; }
            set { childFormCloseButtonActiveImage = value; }
        }
        public override Image ChildForm_MaxButton_InactiveImage
        {
            get { return childFormMaxButtonInactiveImage; }
            set { childFormMaxButtonInactiveImage = value; }
        }
        public override Image ChildForm_MaxButton_ActiveImage
        {
            get { return childFormMaxButtonActiveImage; }
            set { childFormMaxButtonActiveImage = value; }
        }

        /// <summary>
        /// Restore pair for child windows, kept apart from the child max pair just as on the main
        /// window.
        /// </summary>
        public override Image ChildForm_RestoreButton_InactiveImage
        {
            get { return childFormRestoreButtonInactiveImage; }
            set { childFormRestoreButtonInactiveImage = value; }
        }
        public override Image ChildForm_RestoreButton_ActiveImage
        {
            get { return childFormRestoreButtonActiveImage; }
            set { childFormRestoreButtonActiveImage = value; }
        }
        public override Image ChildForm_MinButton_InactiveImage
        {
            get { return childFormMinButtonInactiveImage; }
            set { childFormMinButtonInactiveImage = value; }
        }
        public override Image ChildForm_MinButton_ActiveImage
        {
            get { return childFormMinButtonActiveImage; }
            set { childFormMinButtonActiveImage = value; }
        }
        /// <summary>
        /// Child window back color, independent of MainForm_BackColor.
        /// </summary>
        public override Color ChildForm_BackColor
        {
            get { return childFormBackColor; }
            set { childFormBackColor = value; }
        }
        public override Color ChildForm_BorderColor
        {
            get { return childFormBorderColor; }
            set { childFormBorderColor = value; }
        }
        /// <summary>
        /// Content border color is a separate field from ChildForm_BorderColor, so the two can
        /// differ.
        /// </summary>
        public override Color ChildForm_ContentBorderColor
        {
            get { return childFormContentBorderColor; }
            set { childFormContentBorderColor = value; }
        }
        /// <summary>
        /// Four numbered title back colors, 1 through 4, each in its own field; nothing in this
        /// class ties them together.
        /// </summary>
        public override Color ChildForm_TitleBackColor1
        {
            get { return childFormTitleBackColor1; }
            set { childFormTitleBackColor1 = value; }
        }
        public override Color ChildForm_TitleBackColor2
        {
            get { return childFormTitleBackColor2; }
            set { childFormTitleBackColor2 = value; }
        }
        public override Color ChildForm_TitleBackColor3
        {
            get { return childFormTitleBackColor3; }
            set { childFormTitleBackColor3 = value; }
        }
        public override Color ChildForm_TitleBackColor4
        {
            get { return childFormTitleBackColor4; }
            set { childFormTitleBackColor4 = value; }
        }
        /// <summary>
        /// Title text color and body text color are kept apart below, so each can be changed
        /// without touching the other.
        /// </summary>
        public override Color ChildForm_TitleForeColor
        {
            get { return childFormTitleForeColor; }
            set { childFormTitleForeColor = value; }
        }
        public override Color ChildForm_BodyForeColor
        {
            get { return childFormBodyForeColor; }
            set { childFormBodyForeColor = value; }
        }
        /// <summary>
        /// Login screen image for the vertical separator line, stored by reference.
        /// </summary>
        public override Image LoginForm_VerticalLineSeparator
        {
            get { return loginFormVerticalLineSeparatorImage; }
            set { loginFormVerticalLineSeparatorImage = value; }
        }
        /// <summary>
        /// Callers must use the names SiginIn and SiginUp as written; they read and write
        /// signInImage and signUpImage.
        /// </summary>
        public override Image SiginIn
        {
            get { return signInImage; }
            set { signInImage = value; }
        }
        public override Image SiginUp
        {
            get { return signUpImage; }
            set { signUpImage = value; }
        }
        public override Color LoginOptionsBackColor
        {
            get { return loginOptionsBackColor; }
            set { loginOptionsBackColor = value; }
        }
        /// <summary>
        /// Internet settings button images are split into idle and hover states, one field each.
        /// </summary>
        public override Image InternetSettingsButton_IdleImage
        {
            get { return internetSettingsButtonIdleImage; }
            set { internetSettingsButtonIdleImage = value; }
        }
        public override Image InternetSettingsButton_HoverImage
        {
            get { return internetSettingsButtonHoverImage; }
            set { internetSettingsButtonHoverImage = value; }
        }

        /// <summary>
        /// Idle/hover close images with fields of their own, distinct from the MainForm, ChildForm
        /// and MessageBox close images, so each of those must be set on its own.
        /// </summary>
        public override Image Close_IdleImage
        {
            get { return closeIdleImage; }
            set { closeIdleImage = value; }
        }
        public override Image Close_HoverImage
        {
            get { return closeHoverImage; }
            set { closeHoverImage = value; }
        }

        /// <summary>
        /// Logo image for the login form, stored and returned by reference like the others.
        /// </summary>
        public override Image LoginForm_CybenixLogo
        {
            get { return loginFormCybenixLogoImage; }
            set { loginFormCybenixLogoImage = value; }
        }

        /// <summary>
        /// Four message box icon images, error, warning, question and success, each in its own
        /// field.
        /// </summary>
        public override Image MessageBox_ErrorImage
        {
            get { return messageBoxErrorImage; }
            set { messageBoxErrorImage = value; }
        }
        public override Image MessageBox_WarningImage
        {
            get { return messageBoxWarningImage; }
            set { messageBoxWarningImage = value; }
        }
        public override Image MessageBox_QuestionImage
        {
            get { return messageBoxQuestionImage; }
            set { messageBoxQuestionImage = value; }
        }
        public override Image MessageBox_SuccessImage
        {
            get { return messageBoxSuccessImage; }
            set { messageBoxSuccessImage = value; }
        }
        /// <summary>
        /// Message box close images use the Inactive/Active naming rather than idle/hover, and are
        /// separate from every other close image here.
        /// </summary>
        public override Image MessageBox_CloseImageInactive
        {
            get { return messageBoxCloseImageInactive; }
            set { messageBoxCloseImageInactive = value; }
        }
        public override Image MessageBox_CloseImageActive
        {
            get { return messageBoxCloseImageActive; }
            set { messageBoxCloseImageActive = value; }
        }
        /// <summary>
        /// Message box colors: border, title back color, title separator line, two body back colors
        /// and body text color, six independent fields.
        /// </summary>
        public override Color MessageBox_BorderColor
        {
            get { return messageBoxBorderColor; }
            set { messageBoxBorderColor = value; }
        }
        public override Color MessageBox_TitleBackColor
        {
            get { return messageBoxTitleBackColor; }
            set { messageBoxTitleBackColor = value; }
        }
        /// <summary>
        /// Despite the name, this property holds a Color, backed by
        /// messageBoxTitleLineSeparatorColor.
        /// </summary>
        public override Color MessageBox_TitleLineSeparator
        {
            get { return messageBoxTitleLineSeparatorColor; }
            set { messageBoxTitleLineSeparatorColor = value; }
        }
        /// <summary>
        /// Body back colors 1 and 2 are separate fields; assigning one leaves the other as it was.
        /// </summary>
        public override Color MessageBox_BodyBackColor1
        {
            get { return messageBoxBodyBackColor1; }
            set { messageBoxBodyBackColor1 = value; }
        }
        public override Color MessageBox_BodyBackColor2
        {
            get { return messageBoxBodyBackColor2; }
            set { messageBoxBodyBackColor2 = value; }
        }
        public override Color MessageBox_BodyForeColor
        {
            get { return messageBoxBodyForeColor; }
            set { messageBoxBodyForeColor = value; }
        }
        /// <summary>
        /// Screenshot images, stored and returned by reference.
        /// </summary>
        public override Image ScreenShot_InstagramImage
        {
            get { return screenShotInstagramImage; }
            set { screenShotInstagramImage = value; }
        }
        public override Image ScreenShot_SuccessSaving
        {
            get { return screenShotSuccessSavingImage; }
            set { screenShotSuccessSavingImage = value; }
        }
        /// <summary>
        /// The down and up change images each have a matching color further below, four fields that
        /// are set independently.
        /// </summary>
        public override Image ScreenShot_Change_Down
        {
            get { return screenShotChangeDownImage; }
            set { screenShotChangeDownImage = value; }
        }

        public override Image ScreenShot_Change_Up
        {
            get { return screenShotChangeUpImage; }
            set { screenShotChangeUpImage = value; }
        }
        /// <summary>
        /// Color companion to ScreenShot_Change_Down; setting the image never sets this color, or
        /// the reverse.
        /// </summary>
        public override Color ScreenShot_Change_Down_Color
        {
            get { return screenShotChangeDownColor; }
            set { screenShotChangeDownColor = value; }
        }
        public override Color ScreenShot_Change_Up_Color
        {
            get { return screenShotChangeUpColor; }
            set { screenShotChangeUpColor = value; }
        }
        /// <summary>
        /// Button colors have a normal and a mouse-hover border, and a disabled set further below;
        /// each is its own field.
        /// </summary>
        public override Color Button_BorderColor
        {
            get { return buttonBorderColor; }
            set { buttonBorderColor = value; }
        }
        public override Color Button_BorderColor_MouseHover
        {
            get { return buttonBorderColorMouseHover; }
            set { buttonBorderColorMouseHover = value; }
        }
        /// <summary>
        /// Button back colors 1 and 2 are stored separately; nothing here derives one from the
        /// other.
        /// </summary>
        public override Color Button_BackColor1
        {
            get { return buttonBackColor1; }
            set { buttonBackColor1 = value; }
        }
        public override Color Button_BackColor2
        {
            get { return buttonBackColor2; }
            set { buttonBackColor2 = value; }
        }
        public override Color Button_ForeColor
        {
            get { return buttonForeColor; }
            set { buttonForeColor = value; }
        }
        /// <summary>
        /// Disabled button values: two back colors, a border color and a text color, all separate
        /// from the enabled set.
        /// </summary>
        public override Color ButtonBackColor_Disabled1
        {
            get { return buttonBackColorDisabled1; }
            set { buttonBackColorDisabled1 = value; }
        }
        public override Color ButtonBackColor_Disabled2
        {
            get { return buttonBackColorDisabled2; }
            set { buttonBackColorDisabled2 = value; }
        }
        public override Color ButtonBorderColor_Disabled
        {
            get { return buttonBorderColorDisabled; }
            set { buttonBorderColorDisabled = value; }
        }
        public override Color ButtonForeColor_Disabled
        {
            get { return buttonForeColorDisabled; }
            set { buttonForeColorDisabled = value; }
        }
        /// <summary>
        /// Pressed back color for flat buttons, held apart from the Button_ colors above.
        /// </summary>
        public override Color FlatButton_Pressed_BackColor
        {
            get { return flatButtonPressedBackColor; }
            set { flatButtonPressedBackColor = value; }
        }
        /// <summary>
        /// Progress bar back and fore colors, two independent fields.
        /// </summary>
        public override Color ProgressBar_BackColor
        {
            get { return progressBarBackColor; }
            set { progressBarBackColor = value; }
        }
        public override Color ProgressBar_ForeColor
        {
            get { return progressBarForeColor; }
            set { progressBarForeColor = value; }
        }
        /// <summary>
        /// Shared border colors for the normal, disabled and focused states, each a separate field.
        /// </summary>
        public override Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }
        public override Color DisabledBorderColor
        {
            get { return disabledBorderColor; }
            set { disabledBorderColor = value; }
        }
        public override Color FocusBorderColor
        {
            get { return focusBorderColor; }
            set { focusBorderColor = value; }
        }
        /// <summary>
        /// TextBoxBackColor and TextBackColor are two distinct fields, so setting one never changes
        /// the other.
        /// </summary>
        public override Color TextBoxBackColor
        {
            get { return textBoxBackColor; }
            set { textBoxBackColor = value; }
        }
        public override Color TextBackColor
        {
            get { return textBackColor; }
            set { textBackColor = value; }
        }
        /// <summary>
        /// Mouse-hover variant of TextBackColor, stored on its own.
        /// </summary>
        public override Color TextBackColorMouseHover
        {
            get { return textBackColorMouseHover; }
            set { textBackColorMouseHover = value; }
        }
        public override Color TextForeColor
        {
            get { return textForeColor; }
            set { textForeColor = value; }
        }
        /// <summary>
        /// DefaultTextForeColor is kept apart from TextForeColor above.
        /// </summary>
        public override Color DefaultTextForeColor
        {
            get { return defaultTextForeColor; }
            set { defaultTextForeColor = value; }
        }
        /// <summary>
        /// Check box back and fore colors; border, fill and disabled colors follow, each in its own
        /// field.
        /// </summary>
        public override Color CheckBoxBackColor
        {
            get { return checkBoxBackColor; }
            set { checkBoxBackColor = value; }
        }
        public override Color CheckBoxForeColor
        {
            get { return checkBoxForeColor; }
            set { checkBoxForeColor = value; }
        }
        /// <summary>
        /// Outer and inner border colors are separate, and the focus versions below are separate
        /// again, four border fields in all for the enabled state.
        /// </summary>
        public override Color CheckBoxBorderColorOuter
        {
            get { return checkBoxBorderColorOuter; }
            set { checkBoxBorderColorOuter = value; }
        }
        public override Color CheckBoxBorderColorInner
        {
            get { return checkBoxBorderColorInner; }
            set { checkBoxBorderColorInner = value; }
        }
        public override Color CheckBoxBorderColorOuterFocus
        {
            get { return checkBoxBorderColorOuterFocus; }
            set { checkBoxBorderColorOuterFocus = value; }
        }
        public override Color CheckBoxBorderColorInnerFocus
        {
            get { return checkBoxBorderColorInnerFocus; }
            set { checkBoxBorderColorInnerFocus = value; }
        }
        /// <summary>
        /// Fill colors 1 and 2 are independent fields with no link between them here.
        /// </summary>
        public override Color CheckBoxFillColor1
        {
            get { return checkBoxFillColor1; }
            set { checkBoxFillColor1 = value; }
        }
        public override Color CheckBoxFillColor2
        {
            get { return checkBoxFillColor2; }
            set { checkBoxFillColor2 = value; }
        }
        /// <summary>
        /// Text color for an enabled check box, held apart from CheckBoxForeColor and
        /// CheckBoxDisabledTextColor.
        /// </summary>
        public override Color CheckBoxEnabledTextColor
        {
            get { return checkBoxEnabledTextColor; }
            set { checkBoxEnabledTextColor = value; }
        }
        /// <summary>
        /// Disabled check box values: outer and inner border, fill and text, four fields separate
        /// from the enabled ones.
        /// </summary>
        public override Color CheckBoxDisabledBorderColorOuter
        {
            get { return checkBoxDisabledBorderColorOuter; }
            set { checkBoxDisabledBorderColorOuter = value; }
        }
        public override Color CheckBoxDisabledBorderColorInner
        {
            get { return checkBoxDisabledBorderColorInner; }
            set { checkBoxDisabledBorderColorInner = value; }
        }
        public override Color CheckBoxDisabledFillColor
        {
            get { return checkBoxDisabledFillColor; }
            set { checkBoxDisabledFillColor = value; }
        }
        public override Color CheckBoxDisabledTextColor
        {
            get { return checkBoxDisabledTextColor; }
            set { checkBoxDisabledTextColor = value; }
        }
        /// <summary>
        /// Check box tick image, the only Image among the check box properties.
        /// </summary>
        public override Image CheckBoxtick
        {
            get { return checkBoxTickImage; }
            set { checkBoxTickImage = value; }
        }
        /// <summary>
        /// Radio button back and fore colors; the disabled fore color below is a separate field.
        /// </summary>
        public override Color RadioButtonBackColor
        {
            get { return radioButtonBackColor; }
            set { radioButtonBackColor = value; }
        }
        public override Color RadioButtonForeColor
        {
            get { return radioButtonForeColor; }
            set { radioButtonForeColor = value; }
        }
        public override Color DisabledRadioButtonForeColor
        {
            get { return disabledRadioButtonForeColor; }
            set { disabledRadioButtonForeColor = value; }
        }
        /// <summary>
        /// Radio button borders for the plain, checked and focused states, three independent
        /// fields.
        /// </summary>
        public override Color RadioButtonBorderColor
        {
            get { return radioButtonBorderColor; }
            set { radioButtonBorderColor = value; }
        }
        public override Color RadioButtonCheckedBorderColor
        {
            get { return radioButtonCheckedBorderColor; }
            set { radioButtonCheckedBorderColor = value; }
        }
        public override Color RadioButtonFocusedBorderColor
        {
            get { return radioButtonFocusedBorderColor; }
            set { radioButtonFocusedBorderColor = value; }
        }
        /// <summary>
        /// Tick colors 1 and 2 are separate fields; nothing here derives either from the other.
        /// </summary>
        public override Color RadioButtonTickColor1
        {
            get { return radioButtonTickColor1; }
            set { radioButtonTickColor1 = value; }
        }
        public override Color RadioButtonTickColor2
        {
            get { return radioButtonTickColor2; }
            set { radioButtonTickColor2 = value; }
        }
        /// <summary>
        /// Label colors: back, fore, disabled fore, note and hint, five independent fields.
        /// </summary>
        public override Color LabelBackColor
        {
            get { return labelBackColor; }
            set { labelBackColor = value; }
        }
        public override Color LabelForeColor
        {
            get { return labelForeColor; }
            set { labelForeColor = value; }
        }
        public override Color LabelForeDisabledColor
        {
            get { return labelForeDisabledColor; }
            set { labelForeDisabledColor = value; }
        }
        public override Color LabelNoteForeColor
        {
            get { return labelNoteForeColor; }
            set { labelNoteForeColor = value; }
        }
        public override Color LabelHintForeColor
        {
            get { return labelHintForeColor; }
            set { labelHintForeColor = value; }
        }
        /// <summary>
        /// Combo box border, disabled border, back, text and disabled text colors, each stored in
        /// its own field.
        /// </summary>
        public override Color ComboBoxBorderColor
        {
            get { return comboBoxBorderColor; }
            set { comboBoxBorderColor = value; }
        }
        public override Color ComboBoxDisabledBorderColor
        {
            get { return comboBoxDisabledBorderColor; }
            set { comboBoxDisabledBorderColor = value; }
        }
        public override Color ComboBoxBackColor
        {
            get { return comboBoxBackColor; }
            set { comboBoxBackColor = value; }
        }
        public override Color ComboBoxTextColor
        {
            get { return comboBoxTextColor; }
            set { comboBoxTextColor = value; }
        }
        /// <summary>
        /// Disabled text color for combo boxes, kept apart from ComboBoxTextColor so each state can
        /// be set alone.
        /// </summary>
        public override Color ComboBoxDisabledTextColor
        {
            get { return comboBoxDisabledTextColor; }
            set { comboBoxDisabledTextColor = value; }
        }
    }
}
