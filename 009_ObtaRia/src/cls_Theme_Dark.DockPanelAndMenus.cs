/*
 * Holds the dark theme's images, colors and one flag used to paint docking panels, document and
 * docked tab strips, option buttons and menus. It does this by overriding members of cls_Theme
 * with plain read-write properties. Each getter returns its own private field and each setter
 * overwrites that field with no checking, conversion, event or side effect. Code that holds the
 * object only as cls_Theme still reaches these fields through virtual dispatch. No call order is
 * needed: a read returns whatever was last assigned, and no property reads or writes another
 * property's field.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Dark : cls_Theme
    {
        #region Base

        #region DockPanel

        #region FloatWindow
        /// <summary>
        /// The floating-window button images come only in a highlighted variant here, each in its
        /// own field. Replacing one never touches the others. The setter only reassigns the field,
        /// so an Image it replaces is not disposed at this point and stays the responsibility of
        /// whoever created it.
        /// </summary>
        public override Image DockPanel_FloatWindow_HighlightedRestore
        {
            get { return dockPanelFloatWindowHighlightedRestore; }
            set { dockPanelFloatWindowHighlightedRestore = value; }
        }
        public override Image DockPanel_FloatWindow_HighlightedMinimize
        {
            get { return dockPanelFloatWindowHighlightedMinimize; }
            set { dockPanelFloatWindowHighlightedMinimize = value; }
        }
        public override Image DockPanel_FloatWindow_HighlightedOptions
        {
            get { return dockPanelFloatWindowHighlightedOptions; }
            set { dockPanelFloatWindowHighlightedOptions = value; }
        }
        #endregion

        #region Document

        #region Tab
        #region Close
        /// <summary>
        /// Each document tab button (Close, Options, Maximize, Minimize) has three separate image
        /// slots: Inactive, Active and Highlighted. No slot falls back to another. If one is set to
        /// null, its getter returns null while the other two keep their own images.
        /// </summary>
        public override Image DockPanel_Document_InactiveClose
        {
            get { return dockPanelDocumentInactiveClose; }
            set { dockPanelDocumentInactiveClose = value; }
        }
        public override Image DockPanel_Document_ActiveClose
        {
            get { return dockPanelDocumentActiveClose; }
            set { dockPanelDocumentActiveClose = value; }
        }
        public override Image DockPanel_Document_HighlightedClose
        {
            get { return dockPanelDocumentHighlightedClose; }
            set { dockPanelDocumentHighlightedClose = value; }
        }
        #endregion

        #region Options
        /// <summary>
        /// These document Options images are independent of
        /// DockPanel_FloatWindow_HighlightedOptions and DockPanel_InactiveOptions and its siblings.
        /// Changing the tab's Options icon therefore leaves the floating-window and window Options
        /// icons as they were.
        /// </summary>
        public override Image DockPanel_Document_InactiveOptions
        {
            get { return dockPanelDocumentInactiveOptions; }
            set { dockPanelDocumentInactiveOptions = value; }
        }
        public override Image DockPanel_Document_ActiveOptions
        {
            get { return dockPanelDocumentActiveOptions; }
            set { dockPanelDocumentActiveOptions = value; }
        }
        public override Image DockPanel_Document_HighlightedOptions
        {
            get { return dockPanelDocumentHighlightedOptions; }
            set { dockPanelDocumentHighlightedOptions = value; }
        }
        #endregion

        #region Maximize
        /// <summary>
        /// The Maximize and Minimize slots follow the same three-state rule as Close. A theme that
        /// wants a uniform look must assign all three states of each button, because nothing here
        /// copies one state into another.
        /// </summary>
        public override Image DockPanel_Document_InactiveMaximize
        {
            get { return dockPanelDocumentInactiveMaximize; }
            set { dockPanelDocumentInactiveMaximize = value; }
        }
        public override Image DockPanel_Document_ActiveMaximize
        {
            get { return dockPanelDocumentActiveMaximize; }
            set { dockPanelDocumentActiveMaximize = value; }
        }
        public override Image DockPanel_Document_HighlightedMaximize
        {
            get { return dockPanelDocumentHighlightedMaximize; }
            set { dockPanelDocumentHighlightedMaximize = value; }
        }
        #endregion

        #region Minimize
        public override Image DockPanel_Document_InactiveMinimize
        {
            get { return dockPanelDocumentInactiveMinimize; }
            set { dockPanelDocumentInactiveMinimize = value; }
        }
        public override Image DockPanel_Document_ActiveMinimize
        {
            get { return dockPanelDocumentActiveMinimize; }
            set { dockPanelDocumentActiveMinimize = value; }
        }
        public override Image DockPanel_Document_HighlightedMinimize
        {
            get { return dockPanelDocumentHighlightedMinimize; }
            set { dockPanelDocumentHighlightedMinimize = value; }
        }
        #endregion

        #endregion

        #region ToolStrip

        #region Tab
        /// <summary>
        /// Color is a value type, so reading this property yields a copy and assigning stores a
        /// copy. Code that gets the color cannot change the theme's stored value; only a later call
        /// to the setter replaces it.
        /// </summary>
        public override Color DockPanel_Document_ToolStrip_BackColor
        {
            get { return dockPanelDocumentToolStripBackColor; }
            set { dockPanelDocumentToolStripBackColor = value; }
        }
        public override Color DockPanel_Document_ToolStrip_BorderColor
        {
            get { return dockPanelDocumentToolStripBorderColor; }
            set { dockPanelDocumentToolStripBorderColor = value; }
        }

        /// <summary>
        /// The maximized border color lives in its own field, apart from
        /// DockPanel_Document_ToolStrip_BorderColor. Setting either one leaves the other unchanged,
        /// so both must be assigned to change the border in both layouts.
        /// </summary>
        public override Color DockPanel_Document_ToolStrip_Maximized_BorderColor
        {
            get { return dockPanelDocumentToolStripMaximizedBorderColor; }
            set { dockPanelDocumentToolStripMaximizedBorderColor = value; }
        }
        /// <summary>
        /// The document tab strip has five background slots in this file: ActiveFocused, Maximized,
        /// ActiveUnfocused, Inactive and MouseOver. It has only three foreground slots: Active,
        /// Inactive and ActiveUnfocused. A focused active tab and a maximized or hovered tab have
        /// no foreground field of their own among these members.
        /// </summary>
        public override Color DockPanel_Document_ToolStrip_Tab_ActiveFocused_BackColor
        {
            get { return dockPanelDocumentToolStripTabActiveFocusedBackColor; }
            set { dockPanelDocumentToolStripTabActiveFocusedBackColor = value; }
        }
        public override Color DockPanel_Document_ToolStrip_Tab_Maximized_BackColor
        {
            get { return dockPanelDocumentToolStripTabMaximizedBackColor; }
            set { dockPanelDocumentToolStripTabMaximizedBackColor = value; }
        }
        public override Color DockPanel_Document_ToolStrip_Tab_ActiveUnfocused_BackColor
        {
            get { return dockPanelDocumentToolStripTabActiveUnfocusedBackColor; }
            set { dockPanelDocumentToolStripTabActiveUnfocusedBackColor = value; }
        }
        /// <summary>
        /// Unlike the background, the active foreground here has no focused or unfocused split. The
        /// unfocused case has its own ActiveUnfocused foreground below, and any other tab state has
        /// no foreground slot in this file.
        /// </summary>
        public override Color DockPanel_Document_ToolStrip_Tab_Active_ForeColor
        {
            get { return dockPanelDocumentToolStripTabActiveForeColor; }
            set { dockPanelDocumentToolStripTabActiveForeColor = value; }
        }
        public override Color DockPanel_Document_ToolStrip_Tab_Inactive_BackColor
        {
            get { return dockPanelDocumentToolStripTabInactiveBackColor; }
            set { dockPanelDocumentToolStripTabInactiveBackColor = value; }
        }
        public override Color DockPanel_Document_ToolStrip_Tab_Inactive_ForeColor
        {
            get { return dockPanelDocumentToolStripTabInactiveForeColor; }
            set { dockPanelDocumentToolStripTabInactiveForeColor = value; }
        }
        public override Color DockPanel_Document_ToolStrip_Tab_ActiveUnfocused_ForeColor
        {
            get { return dockPanelDocumentToolStripTabActiveUnfocusedForeColor; }
            set { dockPanelDocumentToolStripTabActiveUnfocusedForeColor = value; }
        }
        /// <summary>
        /// The mouse-over background is stored like every other slot, with no link to the active or
        /// inactive colors. A reader gets exactly what was last assigned, even if it equals the
        /// inactive background.
        /// </summary>
        public override Color DockPanel_Document_ToolStrip_Tab_MouseOver_BackColor
        {
            get { return dockPanelDocumentToolStripTabMouseOverBackColor; }
            set { dockPanelDocumentToolStripTabMouseOverBackColor = value; }
        }
        #endregion

        #endregion

        #endregion

        #region DockPanel

        #region Docked

        #region ToolStrip

        #region Bottom

        /// <summary>
        /// The bottom docked tool strip has its own border color, separate from the document tool
        /// strip's border fields above. Assigning one group does not alter the other.
        /// </summary>
        public override Color DockPanel_Docked_ToolStrip_Bottom_BorderColor
        {
            get { return dockPanelDockedToolStripBottomBorderColor; }
            set { dockPanelDockedToolStripBottomBorderColor = value; }
        }
        /// <summary>
        /// The bottom tabs have active and inactive background and foreground colors, four
        /// independent Color fields in all. Any pairing of back and fore color is accepted as
        /// given. The setters do no contrast or validity check, so Color.Empty is stored like any
        /// other value.
        /// </summary>
        public override Color DockPanel_Docked_ToolStrip_Bottom_Tab_Active_BackColor
        {
            get { return dockPanelDockedToolStripBottomTabActiveBackColor; }
            set { dockPanelDockedToolStripBottomTabActiveBackColor = value; }
        }
        public override Color DockPanel_Docked_ToolStrip_Bottom_Tab_Active_ForeColor
        {
            get { return dockPanelDockedToolStripBottomTabActiveForeColor; }
            set { dockPanelDockedToolStripBottomTabActiveForeColor = value; }
        }
        public override Color DockPanel_Docked_ToolStrip_Bottom_Tab_Inactive_BackColor
        {
            get { return dockPanelDockedToolStripBottomTabInactiveBackColor; }
            set { dockPanelDockedToolStripBottomTabInactiveBackColor = value; }
        }
        public override Color DockPanel_Docked_ToolStrip_Bottom_Tab_Inactive_ForeColor
        {
            get { return dockPanelDockedToolStripBottomTabInactiveForeColor; }
            set { dockPanelDockedToolStripBottomTabInactiveForeColor = value; }
        }
        /// <summary>
        /// The bottom strip's overflow image has three state slots: Inactive, Active and
        /// Highlighted. This matches the per-state pattern of the document tab buttons, and a null
        /// in one slot is returned as null rather than replaced by another state's image.
        /// </summary>
        public override Image DockPanel_Docked_ToolStrip_Bottom_Tab_Inactive_Overflow
        {
            get { return dockPanelDockedToolStripBottomTabInactiveOverflow; }
            set { dockPanelDockedToolStripBottomTabInactiveOverflow = value; }
        }
        public override Image DockPanel_Docked_ToolStrip_Bottom_Tab_Active_Overflow
        {
            get { return dockPanelDockedToolStripBottomTabActiveOverflow; }
            set { dockPanelDockedToolStripBottomTabActiveOverflow = value; }
        }
        public override Image DockPanel_Docked_ToolStrip_Bottom_Tab_Highlighted_Overflow
        {
            get { return dockPanelDockedToolStripBottomTabHighlightedOverflow; }
            set { dockPanelDockedToolStripBottomTabHighlightedOverflow = value; }
        }
        #endregion

        #region AutoHide
        /// <summary>
        /// The auto-hide area and its tabs keep separate colors. The area has a background and a
        /// border. Each tab has active and inactive background and foreground colors and a single
        /// border color that has no active or inactive split.
        /// </summary>
        public override Color DockPanel_Docked_ToolStrip_AutoHide_Area_BackColor
        {
            get { return dockPanelDockedToolStripAutoHideAreaBackColor; }
            set { dockPanelDockedToolStripAutoHideAreaBackColor = value; }
        }
        public override Color DockPanel_Docked_ToolStrip_AutoHide_Tab_ActiveBackColor
        {
            get { return dockPanelDockedToolStripAutoHideTabActiveBackColor; }
            set { dockPanelDockedToolStripAutoHideTabActiveBackColor = value; }
        }
        public override Color DockPanel_Docked_ToolStrip_AutoHide_Tab_InactiveBackColor
        {
            get { return dockPanelDockedToolStripAutoHideTabInactiveBackColor; }
            set { dockPanelDockedToolStripAutoHideTabInactiveBackColor = value; }
        }
        public override Color DockPanel_Docked_ToolStrip_AutoHide_Tab_ActiveForeColor
        {
            get { return dockPanelDockedToolStripAutoHideTabActiveForeColor; }
            set { dockPanelDockedToolStripAutoHideTabActiveForeColor = value; }
        }
        public override Color DockPanel_Docked_ToolStrip_AutoHide_Tab_InactiveForeColor
        {
            get { return dockPanelDockedToolStripAutoHideTabInactiveForeColor; }
            set { dockPanelDockedToolStripAutoHideTabInactiveForeColor = value; }
        }
        /// <summary>
        /// The area border and the tab border are two distinct fields, so a theme can outline the
        /// strip and the tabs differently. Changing one does not repaint or update the other.
        /// </summary>
        public override Color DockPanel_Docked_ToolStrip_AutoHide_Area_BorderColor
        {
            get { return dockPanelDockedToolStripAutoHideAreaBorderColor; }
            set { dockPanelDockedToolStripAutoHideAreaBorderColor = value; }
        }
        public override Color DockPanel_Docked_ToolStrip_AutoHide_Tab_BorderColor
        {
            get { return dockPanelDockedToolStripAutoHideTabBorderColor; }
            set { dockPanelDockedToolStripAutoHideTabBorderColor = value; }
        }
        /// <summary>
        /// The pin and unpin images form two sets of three states: Inactive, Active and
        /// Highlighted. That makes six independent Image fields. Nothing here keeps a pin state
        /// paired with its unpin counterpart, so each of the six must be assigned on its own.
        /// </summary>
        public override Image DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Inactive
        {
            get { return dockPanelDockedToolStripAutoHideTabPinInactive; }
            set { dockPanelDockedToolStripAutoHideTabPinInactive = value; }
        }
        public override Image DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Active
        {
            get { return dockPanelDockedToolStripAutoHideTabPinActive; }
            set { dockPanelDockedToolStripAutoHideTabPinActive = value; }
        }
        public override Image DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Highlighted
        {
            get { return dockPanelDockedToolStripAutoHideTabPinHighlighted; }
            set { dockPanelDockedToolStripAutoHideTabPinHighlighted = value; }
        }
        /// <summary>
        /// The unpin images mirror the pin set state for state, each kept in a distinct field.
        /// Assigning an unpin image leaves the matching pin image unchanged.
        /// </summary>
        public override Image DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Inactive
        {
            get { return dockPanelDockedToolStripAutoHideTabUnPinInactive; }
            set { dockPanelDockedToolStripAutoHideTabUnPinInactive = value; }
        }
        public override Image DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Active
        {
            get { return dockPanelDockedToolStripAutoHideTabUnPinActive; }
            set { dockPanelDockedToolStripAutoHideTabUnPinActive = value; }
        }
        public override Image DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Highlighted
        {
            get { return dockPanelDockedToolStripAutoHideTabUnPinHighlighted; }
            set { dockPanelDockedToolStripAutoHideTabUnPinHighlighted = value; }
        }
        /// <summary>
        /// The auto-hide window images have only inactive and active slots, with no highlighted
        /// variant among these members. That is one fewer state than the pin, unpin and overflow
        /// images above.
        /// </summary>
        public override Image DockPanel_Docked_ToolStrip_AutoHide_Tab_InactiveWindow
        {
            get { return dockPanelDockedToolStripAutoHideTabInactiveWindow; }
            set { dockPanelDockedToolStripAutoHideTabInactiveWindow = value; }
        }
        public override Image DockPanel_Docked_ToolStrip_AutoHide_Tab_ActiveWindow
        {
            get { return dockPanelDockedToolStripAutoHideTabActiveWindow; }
            set { dockPanelDockedToolStripAutoHideTabActiveWindow = value; }
        }
        #endregion

        #region Else
        /// <summary>
        /// This flag is the only bool property in this file. It is stored and returned exactly as
        /// assigned, with no effect of its own until some reader of the theme acts on it.
        /// </summary>
        public override bool DockPanel_Docked_ToolStrip_ShowBottomBorder
        {
            get { return dockPanelDockedToolStripShowBottomBorder; }
            set { dockPanelDockedToolStripShowBottomBorder = value; }
        }
        #endregion

        #endregion

        #endregion

        #endregion

        #region Options

        #region Window

        /// <summary>
        /// The window-level Options images use the same three states as the document tab Options
        /// images. They are kept in their own fields, so the two sets can differ or be made
        /// identical only by assigning both.
        /// </summary>
        public override Image DockPanel_InactiveOptions
        {
            get { return dockPanelInactiveOptions; }
            set { dockPanelInactiveOptions = value; }
        }
        public override Image DockPanel_ActiveOptions
        {
            get { return dockPanelActiveOptions; }
            set { dockPanelActiveOptions = value; }
        }
        public override Image DockPanel_HighlightedOptions
        {
            get { return dockPanelHighlightedOptions; }
            set { dockPanelHighlightedOptions = value; }
        }

        #endregion

        #region Menu

        /// <summary>
        /// The hide-toolbar and show-toolbar icons are two unrelated fields. Nothing here derives
        /// one from the other or chooses between them, so both need an image for either menu entry
        /// to show one.
        /// </summary>
        public override Image DockPanel_OptionsMenu_HideToolbar
        {
            get { return dockPanelOptionsMenuHideToolbar; }
            set { dockPanelOptionsMenuHideToolbar = value; }
        }
        public override Image DockPanel_OptionsMenu_ShowToolbar
        {
            get { return dockPanelOptionsMenuShowToolbar; }
            set { dockPanelOptionsMenuShowToolbar = value; }
        }

        /// <summary>
        /// The detach, print and print-preview menu icons each hold a single image with no state
        /// variants, unlike the button images above that have inactive, active and highlighted
        /// slots.
        /// </summary>
        public override Image DockPanel_OptionsMenu_DetachWindow
        {
            get { return dockPanelOptionsMenuDetachWindow; }
            set { dockPanelOptionsMenuDetachWindow = value; }
        }
        public override Image DockPanel_OptionsMenu_PrintWindow
        {
            get { return dockPanelOptionsMenuPrintWindow; }
            set { dockPanelOptionsMenuPrintWindow = value; }
        }
        public override Image DockPanel_OptionsMenu_PrintPreviewWindow
        {
            get { return dockPanelOptionsMenuPrintPreviewWindow; }
            set { dockPanelOptionsMenuPrintPreviewWindow = value; }
        }

        /// <summary>
        /// The edit-title and edit-tab-color icons are again single slots. Assigning null stores
        /// null, and the getter then returns null to whoever builds the options menu.
        /// </summary>
        public override Image DockPanel_OptionsMenu_EditTitle
        {
            get { return dockPanelOptionsMenuEditTitle; }
            set { dockPanelOptionsMenuEditTitle = value; }
        }
        public override Image DockPanel_OptionsMenu_EditTabColor
        {
            get { return dockPanelOptionsMenuEditTabColor; }
            set { dockPanelOptionsMenuEditTabColor = value; }
        }
        #endregion

        #endregion

        /// <summary>
        /// The document splitter color sits outside the nested tool-strip regions but is still just
        /// one Color field. It is independent of every border color above.
        /// </summary>
        public override Color DockPanel_Document_SplitterColor
        {
            get { return dockPanelDocumentSplitterColor; }
            set { dockPanelDocumentSplitterColor = value; }
        }

        #endregion

        #region GeneralControl

        /// <summary>
        /// The general menu colors cover the menu's border, background and separator, each in its
        /// own field. None falls back to another when it is left unassigned or set to Color.Empty.
        /// </summary>
        public override Color Menu_BorderColor
        {
            get { return menuBorderColor; }
            set { menuBorderColor = value; }
        }
        public override Color Menu_BackColor
        {
            get { return menuBackColor; }
            set { menuBackColor = value; }
        }
        public override Color Menu_SeparatorColor
        {
            get { return menuSeparatorColor; }
            set { menuSeparatorColor = value; }
        }
        /// <summary>
        /// Hovered menu sub-items have a border color and two background colors, numbered 1 and 2.
        /// The pair is stored as two separate values, and nothing here enforces any relation
        /// between them.
        /// </summary>
        public override Color Menu_SubItem_MouseHover_BorderColor
        {
            get { return menuSubItemMouseHoverBorderColor; }
            set { menuSubItemMouseHoverBorderColor = value; }
        }
        public override Color Menu_SubItem_MouseHover_BackColor1
        {
            get { return menuSubItemMouseHoverBackColor1; }
            set { menuSubItemMouseHoverBackColor1 = value; }
        }
        public override Color Menu_SubItem_MouseHover_BackColor2
        {
            get { return menuSubItemMouseHoverBackColor2; }
            set { menuSubItemMouseHoverBackColor2 = value; }
        }
        /// <summary>
        /// The LastPages background and LastPages menu background are two distinct fields, so the
        /// area and its menu can be colored apart. The same holds for the numbered
        /// CloseSettingsRect pair that follows.
        /// </summary>
        public override Color LastPagesBackColor
        {
            get { return lastPagesBackColor; }
            set { lastPagesBackColor = value; }
        }
        public override Color LastPagesMenuBackColor
        {
            get { return lastPagesMenuBackColor; }
            set { lastPagesMenuBackColor = value; }
        }
        public override Color CloseSettingsRectBackColor1
        {
            get { return closeSettingsRectBackColor1; }
            set { closeSettingsRectBackColor1 = value; }
        }
        public override Color CloseSettingsRectBackColor2
        {
            get { return closeSettingsRectBackColor2; }
            set { closeSettingsRectBackColor2 = value; }
        }

        /// <summary>
        /// Top-level menu items have their own hover pair and hover border, separate from the
        /// sub-item hover fields above. Setting the sub-item colors leaves these unchanged.
        /// </summary>
        public override Color MenuItem_MouseHover_BackColor1
        {
            get { return menuItemMouseHoverBackColor1; }
            set { menuItemMouseHoverBackColor1 = value; }
        }
        public override Color MenuItem_MouseHover_BackColor2
        {
            get { return menuItemMouseHoverBackColor2; }
            set { menuItemMouseHoverBackColor2 = value; }
        }
        public override Color MenuItem_MouseHover_BorderColor
        {
            get { return menuItemMouseHoverBorderColor; }
            set { menuItemMouseHoverBorderColor = value; }
        }
        /// <summary>
        /// The selected border and selected background are independent of the hover colors. An item
        /// that is both selected and hovered gets no combined value from these properties; a reader
        /// sees only the two separate slots.
        /// </summary>
        public override Color MenuItem_SelectedBorder
        {
            get { return menuItemSelectedBorder; }
            set { menuItemSelectedBorder = value; }
        }
        public override Color MenuItem_SelectedBackground
        {
            get { return menuItemSelectedBackground; }
            set { menuItemSelectedBackground = value; }
        }
        public override Color MenuItem_DefaultTextColor
        {
            get { return menuItemDefaultTextColor; }
            set { menuItemDefaultTextColor = value; }
        }
        /// <summary>
        /// The sub-item arrow color is one Color, with no hover or selected variant among these
        /// members.
        /// </summary>
        public override Color MenuSubItemArrowColor
        {
            get { return menuSubItemArrowColor; }
            set { menuSubItemArrowColor = value; }
        }
        /// <summary>
        /// The menu expander has its own numbered hover background pair and border color. They
        /// follow the same two-colors-plus-border shape as the menu item and sub-item hover fields
        /// but are stored apart from them.
        /// </summary>
        public override Color MenuExpander_MouseHover_BackColor1
        {
            get { return menuExpanderMouseHoverBackColor1; }
            set { menuExpanderMouseHoverBackColor1 = value; }
        }
        public override Color MenuExpander_MouseHover_BackColor2
        {
            get { return menuExpanderMouseHoverBackColor2; }
            set { menuExpanderMouseHoverBackColor2 = value; }
        }
        public override Color MenuExpander_MouseHover_BorderColor
        {
            get { return menuExpanderMouseHoverBorderColor; }
            set { menuExpanderMouseHoverBorderColor = value; }
        }
        /// <summary>
        /// The context menu header has a background and a foreground, each a single slot with no
        /// hover state.
        /// </summary>
        public override Color MenuContext_HeaderBackColor
        {
            get { return menuContextHeaderBackColor; }
            set { menuContextHeaderBackColor = value; }
        }
        public override Color MenuContext_HeaderForeColor
        {
            get { return menuContextHeaderForeColor; }
            set { menuContextHeaderForeColor = value; }
        }

        /// <summary>
        /// The main flat menu foreground colors come in pairs: a normal color and a MouseEnter
        /// color for the top item and for sub-items. There is also a sub-item header color and a
        /// shortcut color with no MouseEnter counterpart. All six are independent fields.
        /// </summary>
        public override Color MainMenu_FlatMenuItem_ForeColor
        {
            get { return mainMenuFlatMenuItemForeColor; }
            set { mainMenuFlatMenuItemForeColor = value; }
        }
        public override Color MainMenu_FlatMenuItem_ForeColor_MouseEnter
        {
            get { return mainMenuFlatMenuItemForeColorMouseEnter; }
            set { mainMenuFlatMenuItemForeColorMouseEnter = value; }
        }
        public override Color MainMenu_FlatMenuSubItemHeader_ForeColor
        {
            get { return mainMenuFlatMenuSubItemHeaderForeColor; }
            set { mainMenuFlatMenuSubItemHeaderForeColor = value; }
        }
        public override Color MainMenu_FlatMenuSubItem_ForeColor
        {
            get { return mainMenuFlatMenuSubItemForeColor; }
            set { mainMenuFlatMenuSubItemForeColor = value; }
        }
        public override Color MainMenu_FlatMenuSubItem_ForeColor_MouseEnter
        {
            get { return mainMenuFlatMenuSubItemForeColorMouseEnter; }
            set { mainMenuFlatMenuSubItemForeColorMouseEnter = value; }
        }
        public override Color MainMenu_FlatMenuSubItem_ShortcutColor
        {
            get { return mainMenuFlatMenuSubItemShortcutColor; }
            set { mainMenuFlatMenuSubItemShortcutColor = value; }
        }

        /// <summary>
        /// Most main-menu image slots come as a normal image and a MouseEnter image, for example
        /// Application and Application_MouseEnter. Each half of a pair is a separate field, so
        /// leaving the MouseEnter half unassigned makes its getter return whatever that field holds
        /// rather than the normal image.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Application
        {
            get { return mainMenuFlatMenuItemImageApplication; }
            set { mainMenuFlatMenuItemImageApplication = value; }
        }
        public override Image MainMenu_FlatMenuItem_Image_Application_MouseEnter
        {
            get { return mainMenuFlatMenuItemImageApplicationMouseEnter; }
            set { mainMenuFlatMenuItemImageApplicationMouseEnter = value; }
        }
        /// <summary>
        /// The page commands (new, open, reload, save) each have a normal and a MouseEnter image.
        /// That is eight fields for four commands, each assigned and read on its own with no link
        /// between the two halves.
        /// </summary>
        public override Image MainMenu_FlatMenuSubItem_Image_Application_NewPage
        {
            get { return mainMenuFlatMenuSubItemImageApplicationNewPage; }
            set { mainMenuFlatMenuSubItemImageApplicationNewPage = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_NewPage_MouseEnter
        {
            get { return mainMenuFlatMenuSubItemImageApplicationNewPageMouseEnter; }
            set { mainMenuFlatMenuSubItemImageApplicationNewPageMouseEnter = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_OpenPage
        {
            get { return mainMenuFlatMenuSubItemImageApplicationOpenPage; }
            set { mainMenuFlatMenuSubItemImageApplicationOpenPage = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_OpenPage_MouseEnter
        {
            get { return mainMenuFlatMenuSubItemImageApplicationOpenPageMouseEnter; }
            set { mainMenuFlatMenuSubItemImageApplicationOpenPageMouseEnter = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_ReloadPage
        {
            get { return mainMenuFlatMenuSubItemImageApplicationReloadPage; }
            set { mainMenuFlatMenuSubItemImageApplicationReloadPage = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_ReloadPage_MouseEnter
        {
            get { return mainMenuFlatMenuSubItemImageApplicationReloadPageMouseEnter; }
            set { mainMenuFlatMenuSubItemImageApplicationReloadPageMouseEnter = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_SavePage
        {
            get { return mainMenuFlatMenuSubItemImageApplicationSavePage; }
            set { mainMenuFlatMenuSubItemImageApplicationSavePage = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_SavePage_MouseEnter
        {
            get { return mainMenuFlatMenuSubItemImageApplicationSavePageMouseEnter; }
            set { mainMenuFlatMenuSubItemImageApplicationSavePageMouseEnter = value; }
        }
        /// <summary>
        /// Print and print preview have their own main-menu images here. These are stored apart
        /// from DockPanel_OptionsMenu_PrintWindow and DockPanel_OptionsMenu_PrintPreviewWindow, so
        /// changing the options-menu icon does not change the main-menu one.
        /// </summary>
        public override Image MainMenu_FlatMenuSubItem_Image_Application_Print
        {
            get { return mainMenuFlatMenuSubItemImageApplicationPrint; }
            set { mainMenuFlatMenuSubItemImageApplicationPrint = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_Print_MouseEnter
        {
            get { return mainMenuFlatMenuSubItemImageApplicationPrintMouseEnter; }
            set { mainMenuFlatMenuSubItemImageApplicationPrintMouseEnter = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_PrintPreview
        {
            get { return mainMenuFlatMenuSubItemImageApplicationPrintPreview; }
            set { mainMenuFlatMenuSubItemImageApplicationPrintPreview = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_PrintPreview_MouseEnter
        {
            get { return mainMenuFlatMenuSubItemImageApplicationPrintPreviewMouseEnter; }
            set { mainMenuFlatMenuSubItemImageApplicationPrintPreviewMouseEnter = value; }
        }
        /// <summary>
        /// The close-all-windows, about and page entries each keep the normal and MouseEnter pair
        /// pattern. Each pair again uses two independent fields with no fallback between them.
        /// </summary>
        public override Image MainMenu_FlatMenuSubItem_Image_Application_CloseAllWindows
        {
            get { return mainMenuFlatMenuSubItemImageApplicationCloseAllWindows; }
            set { mainMenuFlatMenuSubItemImageApplicationCloseAllWindows = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_CloseAllWindows_MouseEnter
        {
            get { return mainMenuFlatMenuSubItemImageApplicationCloseAllWindowsMouseEnter; }
            set { mainMenuFlatMenuSubItemImageApplicationCloseAllWindowsMouseEnter = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_AboutTickerChart
        {
            get { return mainMenuFlatMenuSubItemImageApplicationAboutTickerChart; }
            set { mainMenuFlatMenuSubItemImageApplicationAboutTickerChart = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_AboutTickerChart_MouseEnter
        {
            get { return mainMenuFlatMenuSubItemImageApplicationAboutTickerChartMouseEnter; }
            set { mainMenuFlatMenuSubItemImageApplicationAboutTickerChartMouseEnter = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_Page
        {
            get { return mainMenuFlatMenuSubItemImageApplicationPage; }
            set { mainMenuFlatMenuSubItemImageApplicationPage = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_Page_MouseEnter
        {
            get { return mainMenuFlatMenuSubItemImageApplicationPageMouseEnter; }
            set { mainMenuFlatMenuSubItemImageApplicationPageMouseEnter = value; }
        }
        /// <summary>
        /// SaveWorkSpace is the one main-menu image in this file with a single slot and no
        /// MouseEnter partner among these members. It is still read and written exactly like every
        /// other property here.
        /// </summary>
        public override Image MainMenu_FlatMenuSubItem_Image_Application_SaveWorkSpace
        {
            get { return mainMenuFlatMenuSubItemImageApplicationSaveWorkSpace; }
            set { mainMenuFlatMenuSubItemImageApplicationSaveWorkSpace = value; }
        }
        #endregion

        #endregion
    }
}
