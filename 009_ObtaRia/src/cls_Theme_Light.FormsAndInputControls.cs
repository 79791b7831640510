/*
 * Holds the light theme's images and colors for the main and child windows, login screen, message
 * boxes, screenshot views and custom input controls, as overrides of cls_Theme members. Every
 * member here is an auto-implemented property with no initializer, so code holding a cls_Theme
 * reference reads whatever was last assigned to this instance. Before any setter runs, an Image
 * property returns null and a Color property returns default(Color), which equals Color.Empty. No
 * member computes or checks a value, so the only order that matters is that assignment happens
 * before a reader uses the slot.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {

        #region CTickerChart Forms

        /// <summary>
        /// Main window caption button images come as Inactive and Active pairs. Image is a
        /// reference type, so the getter returns the very object that was assigned, and disposing
        /// it anywhere affects every later reader; an unassigned slot returns null.
        /// </summary>
        public override System.Drawing.Image MainForm_InactiveClose { get; set; }
        public override System.Drawing.Image MainForm_ActiveClose { get; set; }
        public override System.Drawing.Image MainForm_InactiveMax { get; set; }
        public override System.Drawing.Image MainForm_ActiveMax { get; set; }
        public override System.Drawing.Image MainForm_InactiveRestore { get; set; }
        public override System.Drawing.Image MainForm_ActiveRestore { get; set; }
        public override System.Drawing.Image MainForm_InactiveMin { get; set; }
        public override System.Drawing.Image MainForm_ActiveMin { get; set; }
        public override System.Drawing.Image MainForm_InactiveAutoHideExpand { get; set; }
        public override System.Drawing.Image MainForm_ActiveAutoHideExpand { get; set; }
        public override System.Drawing.Image MainForm_InactiveAutoHideCollapse { get; set; }
        public override System.Drawing.Image MainForm_ActiveAutoHideCollapse { get; set; }
        public override System.Drawing.Image MainForm_InactiveEnterExpertMode { get; set; }
        /// <summary>
        /// As an override, this name must match the base declaration character for character, so
        /// renaming it here alone would not compile.
        /// </summary>
        public override System.Drawing.Image MainForm_ActiveEnterExperMode { get; set; }
        public override System.Drawing.Image MainForm_InactiveExitExpertMode { get; set; }
        public override System.Drawing.Image MainForm_ActiveExitExpertMode { get; set; }
        public override System.Drawing.Image MainForm_InactiveRecord { get; set; }
        public override System.Drawing.Image MainForm_ActiveRecord { get; set; }
        public override System.Drawing.Image MainForm_InactiveStopRecord { get; set; }
        public override System.Drawing.Image MainForm_ActiveStopRecord { get; set; }
        /// <summary>
        /// Color is a struct, so these properties store copies, and changing a local Color taken
        /// from a getter never alters the theme. An unset slot returns Color.Empty, whose IsEmpty
        /// is true, which lets callers tell a never-assigned color from a chosen one.
        /// </summary>
        public override System.Drawing.Color MainForm_BackColor { get; set; }
        public override System.Drawing.Color MainForm_BorderColor { get; set; }
        public override System.Drawing.Color MainForm_Title_BackColor { get; set; }
        /// <summary>
        /// TopHalf_BackColor1 and TopHalf_BackColor2 are separate slots that this class never
        /// combines, so any blending depends entirely on the code reading both.
        /// </summary>
        public override System.Drawing.Color MainForm_Title_TopHalf_BackColor1 { get; set; }
        public override System.Drawing.Color MainForm_Title_TopHalf_BackColor2 { get; set; }
        /// <summary>
        /// A single image with no Active or Inactive partner, unlike the caption button slots above
        /// it.
        /// </summary>
        public override System.Drawing.Image MainForm_AutoHideContextMenu_TickImage { get; set; }
        /// <summary>
        /// Child window button images follow the same Inactive/Active pattern but are independent
        /// slots, so assigning a main window image leaves the matching child window slot unchanged.
        /// </summary>
        public override System.Drawing.Image ChildForm_CloseButton_InactiveImage { get; set; }
        public override System.Drawing.Image ChildForm_CloseButton_ActiveImage { get; set; }
        public override System.Drawing.Image ChildForm_MaxButton_InactiveImage { get; set; }
        public override System.Drawing.Image ChildForm_MaxButton_ActiveImage { get; set; }
        public override System.Drawing.Image ChildForm_RestoreButton_InactiveImage { get; set; }
        public override System.Drawing.Image ChildForm_RestoreButton_ActiveImage { get; set; }
        public override System.Drawing.Image ChildForm_MinButton_InactiveImage { get; set; }
        public override System.Drawing.Image ChildForm_MinButton_ActiveImage { get; set; }
        public override System.Drawing.Color ChildForm_BackColor { get; set; }
        public override System.Drawing.Color ChildForm_BorderColor { get; set; }
        public override System.Drawing.Color ChildForm_ContentBorderColor { get; set; }
        /// <summary>
        /// The four numbered title colors are stored independently; each property only returns what
        /// was set, so how they are ordered or mixed is decided by whoever reads them.
        /// </summary>
        public override System.Drawing.Color ChildForm_TitleBackColor1 { get; set; }
        public override System.Drawing.Color ChildForm_TitleBackColor2 { get; set; }
        public override System.Drawing.Color ChildForm_TitleBackColor3 { get; set; }
        public override System.Drawing.Color ChildForm_TitleBackColor4 { get; set; }
        public override System.Drawing.Color ChildForm_TitleForeColor { get; set; }
        public override System.Drawing.Color ChildForm_BodyForeColor { get; set; }

        #endregion

        #region LoginForm

        /// <summary>
        /// SiginIn and SiginUp are override names and must keep exactly this spelling to match the
        /// base class.
        /// </summary>
        public override System.Drawing.Image LoginForm_VerticalLineSeparator { get; set; }
        public override System.Drawing.Image SiginIn { get; set; }
        public override System.Drawing.Image SiginUp { get; set; }
        public override System.Drawing.Color LoginOptionsBackColor { get; set; }
        public override System.Drawing.Image InternetSettingsButton_IdleImage { get; set; }
        public override System.Drawing.Image InternetSettingsButton_HoverImage { get; set; }
        /// <summary>
        /// Close_IdleImage and Close_HoverImage are distinct from the main and child window close
        /// images, so the login screen can carry its own close artwork.
        /// </summary>
        public override System.Drawing.Image Close_IdleImage { get; set; }
        public override System.Drawing.Image Close_HoverImage { get; set; }
        public override System.Drawing.Image LoginForm_CybenixLogo { get; set; }

        #endregion

        #region MessageForm

        /// <summary>
        /// Message box icons have one slot per kind; reading a kind whose slot was never assigned
        /// yields null.
        /// </summary>
        public override System.Drawing.Image MessageBox_ErrorImage { get; set; }
        public override System.Drawing.Image MessageBox_WarningImage { get; set; }
        public override System.Drawing.Image MessageBox_QuestionImage { get; set; }
        public override System.Drawing.Image MessageBox_SuccessImage { get; set; }
        public override System.Drawing.Image MessageBox_CloseImageInactive { get; set; }
        public override System.Drawing.Image MessageBox_CloseImageActive { get; set; }
        public override System.Drawing.Color MessageBox_BorderColor { get; set; }
        public override System.Drawing.Color MessageBox_TitleBackColor { get; set; }
        public override System.Drawing.Color MessageBox_TitleLineSeparator { get; set; }
        /// <summary>
        /// BodyBackColor1 and BodyBackColor2 are independent values, so setting one leaves the
        /// other at its previous value, or Color.Empty if it was never set.
        /// </summary>
        public override System.Drawing.Color MessageBox_BodyBackColor1 { get; set; }
        public override System.Drawing.Color MessageBox_BodyBackColor2 { get; set; }
        public override System.Drawing.Color MessageBox_BodyForeColor { get; set; }

        #endregion

        #region ScreenShot

        /// <summary>
        /// Replacing one of these screenshot images affects only later reads; a caller that already
        /// fetched the old Image still holds that object.
        /// </summary>
        public override System.Drawing.Image ScreenShot_InstagramImage { get; set; }
        public override System.Drawing.Image ScreenShot_SuccessSaving { get; set; }
        public override System.Drawing.Image ScreenShot_Change_Down { get; set; }
        public override System.Drawing.Image ScreenShot_Change_Up { get; set; }
        /// <summary>
        /// These colors sit beside the Change_Down and Change_Up images but are separate
        /// properties, so setting an image does not set its color.
        /// </summary>
        public override System.Drawing.Color ScreenShot_Change_Down_Color { get; set; }
        public override System.Drawing.Color ScreenShot_Change_Up_Color { get; set; }

        #endregion

        #region CustomControls Button

        /// <summary>
        /// Button colors split into a normal set and a disabled set; the disabled members use the
        /// ButtonBackColor_Disabled naming form, and as overrides they must match the base names
        /// exactly.
        /// </summary>
        public override System.Drawing.Color Button_BorderColor { get; set; }
        public override System.Drawing.Color Button_BorderColor_MouseHover { get; set; }
        public override System.Drawing.Color Button_BackColor1 { get; set; }
        public override System.Drawing.Color Button_BackColor2 { get; set; }
        public override System.Drawing.Color Button_ForeColor { get; set; }
        public override System.Drawing.Color ButtonBackColor_Disabled1 { get; set; }
        public override System.Drawing.Color ButtonBackColor_Disabled2 { get; set; }
        public override System.Drawing.Color ButtonBorderColor_Disabled { get; set; }
        public override System.Drawing.Color ButtonForeColor_Disabled { get; set; }
        /// <summary>
        /// The pressed color has no disabled counterpart among these members.
        /// </summary>
        public override System.Drawing.Color FlatButton_Pressed_BackColor { get; set; }
        /// <summary>
        /// The progress bar colors sit inside the button region, but regions only group lines in
        /// the editor and have no effect on compilation.
        /// </summary>
        public override System.Drawing.Color ProgressBar_BackColor { get; set; }
        public override System.Drawing.Color ProgressBar_ForeColor { get; set; }



        #endregion

        #region CustomControls TextBox

        /// <summary>
        /// BorderColor carries no TextBox prefix, yet it is its own slot, separate from
        /// Button_BorderColor and ComboBoxBorderColor; setting one never changes the others.
        /// </summary>
        public override System.Drawing.Color BorderColor { get; set; }
        public override System.Drawing.Color DisabledBorderColor { get; set; }
        public override System.Drawing.Color FocusBorderColor { get; set; }
        public override System.Drawing.Color TextBoxBackColor { get; set; }
        #endregion

        #region CustomControls TextForm

        /// <summary>
        /// TextBackColor and TextBackColorMouseHover are stored separately, and the getters keep no
        /// state beyond the last value set, so hover switching happens only in the code that reads
        /// them.
        /// </summary>
        public override System.Drawing.Color TextBackColor { get; set; }
        public override System.Drawing.Color TextBackColorMouseHover { get; set; }
        public override System.Drawing.Color TextForeColor { get; set; }
        public override System.Drawing.Color DefaultTextForeColor { get; set; }

        #endregion

        #region CustomControls CheckBox

        /// <summary>
        /// Check box colors form normal, focus and disabled groups, each its own slot, so assigning
        /// a focus color leaves the normal one unchanged.
        /// </summary>
        public override System.Drawing.Color CheckBoxBackColor { get; set; }
        public override System.Drawing.Color CheckBoxForeColor { get; set; }
        public override System.Drawing.Color CheckBoxBorderColorOuter { get; set; }
        public override System.Drawing.Color CheckBoxBorderColorInner { get; set; }
        public override System.Drawing.Color CheckBoxBorderColorOuterFocus { get; set; }
        public override System.Drawing.Color CheckBoxBorderColorInnerFocus { get; set; }
        public override System.Drawing.Color CheckBoxFillColor1 { get; set; }
        public override System.Drawing.Color CheckBoxFillColor2 { get; set; }
        public override System.Drawing.Color CheckBoxEnabledTextColor { get; set; }
        public override System.Drawing.Color CheckBoxDisabledBorderColorOuter { get; set; }
        public override System.Drawing.Color CheckBoxDisabledBorderColorInner { get; set; }
        public override System.Drawing.Color CheckBoxDisabledFillColor { get; set; }
        public override System.Drawing.Color CheckBoxDisabledTextColor { get; set; }
        /// <summary>
        /// CheckBoxtick is the only image in the check box group and reads null until assigned.
        /// </summary>
        public override System.Drawing.Image CheckBoxtick { get; set; }

        #endregion

        #region CustomControls GroupRadioButton

        /// <summary>
        /// Radio buttons keep plain, checked and focused border colors as three distinct values.
        /// </summary>
        public override System.Drawing.Color RadioButtonBackColor { get; set; }
        public override System.Drawing.Color RadioButtonForeColor { get; set; }
        public override System.Drawing.Color DisabledRadioButtonForeColor { get; set; }
        public override System.Drawing.Color RadioButtonBorderColor { get; set; }
        public override System.Drawing.Color RadioButtonCheckedBorderColor { get; set; }
        public override System.Drawing.Color RadioButtonFocusedBorderColor { get; set; }
        /// <summary>
        /// RadioButtonTickColor1 and RadioButtonTickColor2 are independent; if only one is set, the
        /// other stays Color.Empty.
        /// </summary>
        public override System.Drawing.Color RadioButtonTickColor1 { get; set; }
        public override System.Drawing.Color RadioButtonTickColor2 { get; set; }


        #endregion

        #region CustomControls Label

        /// <summary>
        /// Label fore colors cover normal, disabled, note and hint text, each read back exactly as
        /// assigned.
        /// </summary>
        public override System.Drawing.Color LabelBackColor { get; set; }
        public override System.Drawing.Color LabelForeColor { get; set; }
        public override System.Drawing.Color LabelForeDisabledColor { get; set; }
        public override System.Drawing.Color LabelNoteForeColor { get; set; }
        public override System.Drawing.Color LabelHintForeColor { get; set; }

        #endregion

        #region CustomControls ComboBox

        /// <summary>
        /// Like every member here, the combo box colors have no initializer, so a new light theme
        /// instance holds Color.Empty in them until something assigns a value.
        /// </summary>
        public override System.Drawing.Color ComboBoxBorderColor { get; set; }
        public override System.Drawing.Color ComboBoxDisabledBorderColor { get; set; }
        public override System.Drawing.Color ComboBoxBackColor { get; set; }

        #endregion
    }
}
