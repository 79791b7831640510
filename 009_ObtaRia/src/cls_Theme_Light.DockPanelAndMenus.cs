/*
 * Holds the light theme's images, colors and one flag for docking-panel chrome and menus, each
 * kept in its own backing field of this partial class. Every member overrides a cls_Theme
 * property, so code that holds the theme through a cls_Theme reference reaches these fields
 * through virtual dispatch without knowing which theme it has. Each getter returns its field as it
 * stands and each setter writes the incoming value straight into it, with no check, conversion,
 * event or redraw. No property reads or writes another property's field, so values can be assigned
 * and read in any order, and a read returns whatever the field holds at that moment.
 */
using System.Drawing;

#region "references"
#endregion

namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {
        #region "dockpanel floatwindow - properties"
        /// <summary>
        /// Float-window image for the active options glyph; it is the only non-highlighted image
        /// among the six float-window overrides, and it has its own field, so replacing it leaves
        /// the highlighted images untouched.
        /// </summary>
        public override Image DockPanel_FloatWindow_ActiveOptions
        {
            // The getter does no lazy loading or fallback: if the field was never assigned, the
            // caller gets the field's current content as is.
            get { return this.dockPanelFloatWindowActiveOptionsImage; }
            // Whatever arrives is stored, including null; nothing here rejects it, so a reader of
            // this property has to handle a missing image itself.
            set { this.dockPanelFloatWindowActiveOptionsImage = value; }
        }
        /// <summary>
        /// Highlighted close image for the float window; the highlighted close, maximize, restore,
        /// minimize and options images each use a separate field, so one can be swapped without
        /// affecting the rest.
        /// </summary>
        public override Image DockPanel_FloatWindow_HighlightedClose
        {
            get { return this.dockPanelFloatWindowHighlightedCloseImage; }
            set { this.dockPanelFloatWindowHighlightedCloseImage = value; }
        }
        public override Image DockPanel_FloatWindow_HighlightedMaximize
        {
            get { return this.dockPanelFloatWindowHighlightedMaximizeImage; }
            set { this.dockPanelFloatWindowHighlightedMaximizeImage = value; }
        }
        /// <summary>
        /// Restore gets its own highlighted image next to maximize, so the two glyphs can differ;
        /// neither setter touches the other's field.
        /// </summary>
        public override Image DockPanel_FloatWindow_HighlightedRestore
        {
            get { return this.dockPanelFloatWindowHighlightedRestoreImage; }
            set { this.dockPanelFloatWindowHighlightedRestoreImage = value; }
        }
        public override Image DockPanel_FloatWindow_HighlightedMinimize
        {
            get { return this.dockPanelFloatWindowHighlightedMinimizeImage; }
            set { this.dockPanelFloatWindowHighlightedMinimizeImage = value; }
        }
        /// <summary>
        /// Last float-window override; like the others, setting it changes only the stored
        /// reference and triggers no repaint, so any visible change depends on when a consumer next
        /// reads the property.
        /// </summary>
        public override Image DockPanel_FloatWindow_HighlightedOptions
        {
            get { return this.dockPanelFloatWindowHighlightedOptionsImage; }
            set { this.dockPanelFloatWindowHighlightedOptionsImage = value; }
        }
        #endregion
        #region "dockpanel documentwindow - properties"
        /// <summary>
        /// Document-window button images come in inactive, active and highlighted forms for close,
        /// options, maximize and minimize, each in its own field; this is the inactive close image.
        /// </summary>
        public override Image DockPanel_Document_InactiveClose
        {
            get { return this.dockPanelDocumentInactiveCloseImage; }
            set { this.dockPanelDocumentInactiveCloseImage = value; }
        }
        public override Image DockPanel_Document_InactiveOptions
        {
            get { return this.dockPanelDocumentInactiveOptionsImage; }
            set { this.dockPanelDocumentInactiveOptionsImage = value; }
        }
        /// <summary>
        /// Active close image, stored apart from the inactive and highlighted ones, so a consumer
        /// picking an image by state gets exactly what was last assigned to that state.
        /// </summary>
        public override Image DockPanel_Document_ActiveClose
        {
            get { return this.dockPanelDocumentActiveCloseImage; }
            set { this.dockPanelDocumentActiveCloseImage = value; }
        }
        public override Image DockPanel_Document_ActiveOptions
        {
            get { return this.dockPanelDocumentActiveOptionsImage; }
            set { this.dockPanelDocumentActiveOptionsImage = value; }
        }
        /// <summary>
        /// Backed by the field dockPanelDocumentHighlightedClose. The getter and setter use that same field, so a value written
        /// here is the value read back.
        /// </summary>
        public override Image DockPanel_Document_HighlightedClose
        {
            get { return this.dockPanelDocumentHighlightedClose; }
            set { this.dockPanelDocumentHighlightedClose = value; }
        }
        /// <summary>
        /// Highlighted options image; independent of DockPanel_Document_HighlightedClose, so
        /// assigning one highlighted image does not fill in the other.
        /// </summary>
        public override Image DockPanel_Document_HighlightedOptions
        {
            get { return this.dockPanelDocumentHighlightedOptionsImage; }
            set { this.dockPanelDocumentHighlightedOptionsImage = value; }
        }
        /// <summary>
        /// Maximize images for the three states follow; no state falls back to another, so an
        /// unassigned state does not borrow a neighbour's image.
        /// </summary>
        public override Image DockPanel_Document_InactiveMaximize
        {
            get { return this.dockPanelDocumentInactiveMaximizeImage; }
            set { this.dockPanelDocumentInactiveMaximizeImage = value; }
        }
        public override Image DockPanel_Document_ActiveMaximize
        {
            get { return this.dockPanelDocumentActiveMaximizeImage; }
            set { this.dockPanelDocumentActiveMaximizeImage = value; }
        }
        public override Image DockPanel_Document_HighlightedMaximize
        {
            get { return this.dockPanelDocumentHighlightedMaximizeImage; }
            set { this.dockPanelDocumentHighlightedMaximizeImage = value; }
        }
        /// <summary>
        /// Minimize images for inactive, active and highlighted states, again one field each with a
        /// direct read and write.
        /// </summary>
        public override Image DockPanel_Document_InactiveMinimize
        {
            get { return this.dockPanelDocumentInactiveMinimizeImage; }
            set { this.dockPanelDocumentInactiveMinimizeImage = value; }
        }
        public override Image DockPanel_Document_ActiveMinimize
        {
            get { return this.dockPanelDocumentActiveMinimizeImage; }
            set { this.dockPanelDocumentActiveMinimizeImage = value; }
        }
        public override Image DockPanel_Document_HighlightedMinimize
        {
            get { return this.dockPanelDocumentHighlightedMinimizeImage; }
            set { this.dockPanelDocumentHighlightedMinimizeImage = value; }
        }
        /// <summary>
        /// Colors for the document tab strip start here; a Color value passes through unchanged,
        /// with no check for Color.Empty or transparency.
        /// </summary>
        public override Color DockPanel_Document_ToolStrip_BackColor
        {
            get { return this.dockPanelDocumentToolStripBackColor; }
            set { this.dockPanelDocumentToolStripBackColor = value; }
        }
        /// <summary>
        /// Normal and maximized border colors use separate fields, so setting
        /// DockPanel_Document_ToolStrip_BorderColor does not change the maximized border.
        /// </summary>
        public override Color DockPanel_Document_ToolStrip_BorderColor
        {
            get { return this.dockPanelDocumentToolStripBorderColor; }
            set { this.dockPanelDocumentToolStripBorderColor = value; }
        }
        public override Color DockPanel_Document_ToolStrip_Maximized_BorderColor
        {
            get { return this.dockPanelDocumentToolStripMaximizedBorderColor; }
            set { this.dockPanelDocumentToolStripMaximizedBorderColor = value; }
        }
        /// <summary>
        /// Background for an active tab without focus; the focused and unfocused active backgrounds
        /// are two independent values, and a consumer has to choose between them.
        /// </summary>
        public override Color DockPanel_Document_ToolStrip_Tab_ActiveUnfocused_BackColor
        {
            get { return this.dockPanelDocumentToolStripTabActiveUnfocusedBackColor; }
            set { this.dockPanelDocumentToolStripTabActiveUnfocusedBackColor = value; }
        }
        /// <summary>
        /// Background for a tab in the maximized layout, stored apart from the active, inactive and
        /// mouse-over backgrounds.
        /// </summary>
        public override Color DockPanel_Document_ToolStrip_Tab_Maximized_BackColor
        {
            get { return this.dockPanelDocumentToolStripTabMaximizedBackColor; }
            set { this.dockPanelDocumentToolStripTabMaximizedBackColor = value; }
        }
        public override Color DockPanel_Document_ToolStrip_Tab_ActiveFocused_BackColor
        {
            get { return this.dockPanelDocumentToolStripTabActiveFocusedBackColor; }
            set { this.dockPanelDocumentToolStripTabActiveFocusedBackColor = value; }
        }
        /// <summary>
        /// Foreground for active tabs in general;
        /// DockPanel_Document_ToolStrip_Tab_ActiveUnfocused_ForeColor is a separate field, so
        /// changing this one leaves the unfocused foreground as it was.
        /// </summary>
        public override Color DockPanel_Document_ToolStrip_Tab_Active_ForeColor
        {
            get { return this.dockPanelDocumentToolStripTabActiveForeColor; }
            set { this.dockPanelDocumentToolStripTabActiveForeColor = value; }
        }
        /// <summary>
        /// Inactive tab background and foreground form their own pair; nothing keeps their contrast
        /// in check, since each setter only stores its value.
        /// </summary>
        public override Color DockPanel_Document_ToolStrip_Tab_Inactive_BackColor
        {
            get { return this.dockPanelDocumentToolStripTabInactiveBackColor; }
            set { this.dockPanelDocumentToolStripTabInactiveBackColor = value; }
        }
        public override Color DockPanel_Document_ToolStrip_Tab_Inactive_ForeColor
        {
            get { return this.dockPanelDocumentToolStripTabInactiveForeColor; }
            set { this.dockPanelDocumentToolStripTabInactiveForeColor = value; }
        }
        public override Color DockPanel_Document_ToolStrip_Tab_ActiveUnfocused_ForeColor
        {
            get { return this.dockPanelDocumentToolStripTabActiveUnfocusedForeColor; }
            set { this.dockPanelDocumentToolStripTabActiveUnfocusedForeColor = value; }
        }
        /// <summary>
        /// Mouse-over background is its own value and does not reuse the active or inactive
        /// background; a hover color is only shown if a consumer reads it on hover.
        /// </summary>
        public override Color DockPanel_Document_ToolStrip_Tab_MouseOver_BackColor
        {
            get { return this.dockPanelDocumentToolStripTabMouseOverBackColor; }
            set { this.dockPanelDocumentToolStripTabMouseOverBackColor = value; }
        }
        #endregion
        #region "dockpanel dockedwindow - properties"
        /// <summary>
        /// Colors and overflow images for the docked tool strip along the bottom edge start here;
        /// the border color has its own field, separate from the document tab strip borders.
        /// </summary>
        public override Color DockPanel_Docked_ToolStrip_Bottom_BorderColor
        {
            get { return this.dockPanelDockedToolStripBottomBorderColor; }
            set { this.dockPanelDockedToolStripBottomBorderColor = value; }
        }
        /// <summary>
        /// Active and inactive bottom tabs each have their own back and fore colors, four fields in
        /// all, written and read directly.
        /// </summary>
        public override Color DockPanel_Docked_ToolStrip_Bottom_Tab_Active_BackColor
        {
            get { return this.dockPanelDockedToolStripBottomTabActiveBackColor; }
            set { this.dockPanelDockedToolStripBottomTabActiveBackColor = value; }
        }
        public override Color DockPanel_Docked_ToolStrip_Bottom_Tab_Active_ForeColor
        {
            get { return this.dockPanelDockedToolStripBottomTabActiveForeColor; }
            set { this.dockPanelDockedToolStripBottomTabActiveForeColor = value; }
        }
        public override Color DockPanel_Docked_ToolStrip_Bottom_Tab_Inactive_BackColor
        {
            get { return this.dockPanelDockedToolStripBottomTabInactiveBackColor; }
            set { this.dockPanelDockedToolStripBottomTabInactiveBackColor = value; }
        }
        public override Color DockPanel_Docked_ToolStrip_Bottom_Tab_Inactive_ForeColor
        {
            get { return this.dockPanelDockedToolStripBottomTabInactiveForeColor; }
            set { this.dockPanelDockedToolStripBottomTabInactiveForeColor = value; }
        }
        /// <summary>
        /// Overflow images for bottom tabs come in inactive, active and highlighted forms; each is
        /// replaced on its own and null is stored like any other value.
        /// </summary>
        public override Image DockPanel_Docked_ToolStrip_Bottom_Tab_Inactive_Overflow
        {
            get { return this.dockPanelDockedToolStripBottomTabInactiveOverflowImage; }
            set { this.dockPanelDockedToolStripBottomTabInactiveOverflowImage = value; }
        }
        public override Image DockPanel_Docked_ToolStrip_Bottom_Tab_Active_Overflow
        {
            get { return this.dockPanelDockedToolStripBottomTabActiveOverflowImage; }
            set { this.dockPanelDockedToolStripBottomTabActiveOverflowImage = value; }
        }
        public override Image DockPanel_Docked_ToolStrip_Bottom_Tab_Highlighted_Overflow
        {
            get { return this.dockPanelDockedToolStripBottomTabHighlightedOverflowImage; }
            set { this.dockPanelDockedToolStripBottomTabHighlightedOverflowImage = value; }
        }
        #endregion
        #region "dockpanel dockedwindow - auto hide - properties"
        /// <summary>
        /// Auto-hide area colors: background and border each use a separate field, and both are
        /// independent of the auto-hide tab colors below.
        /// </summary>
        public override Color DockPanel_Docked_ToolStrip_AutoHide_Area_BackColor
        {
            get { return this.dockPanelDockedToolStripAutoHideAreaBackColor; }
            set { this.dockPanelDockedToolStripAutoHideAreaBackColor = value; }
        }
        /// <summary>
        /// Auto-hide tab back and fore colors are split into active and inactive, giving four
        /// independent values.
        /// </summary>
        public override Color DockPanel_Docked_ToolStrip_AutoHide_Tab_ActiveBackColor
        {
            get { return this.dockPanelDockedToolStripAutoHideTabActiveBackColor; }
            set { this.dockPanelDockedToolStripAutoHideTabActiveBackColor = value; }
        }
        public override Color DockPanel_Docked_ToolStrip_AutoHide_Tab_InactiveBackColor
        {
            get { return this.dockPanelDockedToolStripAutoHideTabInactiveBackColor; }
            set { this.dockPanelDockedToolStripAutoHideTabInactiveBackColor = value; }
        }
        public override Color DockPanel_Docked_ToolStrip_AutoHide_Tab_ActiveForeColor
        {
            get { return this.dockPanelDockedToolStripAutoHideTabActiveForeColor; }
            set { this.dockPanelDockedToolStripAutoHideTabActiveForeColor = value; }
        }
        public override Color DockPanel_Docked_ToolStrip_AutoHide_Tab_InactiveForeColor
        {
            get { return this.dockPanelDockedToolStripAutoHideTabInactiveForeColor; }
            set { this.dockPanelDockedToolStripAutoHideTabInactiveForeColor = value; }
        }
        public override Color DockPanel_Docked_ToolStrip_AutoHide_Area_BorderColor
        {
            get { return this.dockPanelDockedToolStripAutoHideAreaBorderColor; }
            set { this.dockPanelDockedToolStripAutoHideAreaBorderColor = value; }
        }
        /// <summary>
        /// Border color for auto-hide tabs, distinct from
        /// DockPanel_Docked_ToolStrip_AutoHide_Area_BorderColor, so the tab edge and the area edge
        /// can be themed differently.
        /// </summary>
        public override Color DockPanel_Docked_ToolStrip_AutoHide_Tab_BorderColor
        {
            get { return this.dockPanelDockedToolStripAutoHideTabBorderColor; }
            set { this.dockPanelDockedToolStripAutoHideTabBorderColor = value; }
        }
        /// <summary>
        /// Pin images in inactive, active and highlighted forms; the unpin set below mirrors them
        /// with three fields of its own, so the two glyph sets never share a value.
        /// </summary>
        public override Image DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Inactive
        {
            get { return this.dockPanelDockedToolStripAutoHideTabPinInactiveImage; }
            set { this.dockPanelDockedToolStripAutoHideTabPinInactiveImage = value; }
        }
        public override Image DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Active
        {
            get { return this.dockPanelDockedToolStripAutoHideTabPinActiveImage; }
            set { this.dockPanelDockedToolStripAutoHideTabPinActiveImage = value; }
        }
        public override Image DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Highlighted
        {
            get { return this.dockPanelDockedToolStripAutoHideTabPinHighlightedImage; }
            set { this.dockPanelDockedToolStripAutoHideTabPinHighlightedImage = value; }
        }
        /// <summary>
        /// Unpin images for the three states; assigning a pin image does not affect any of these.
        /// </summary>
        public override Image DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Inactive
        {
            get { return this.dockPanelDockedToolStripAutoHideTabUnPinInactiveImage; }
            set { this.dockPanelDockedToolStripAutoHideTabUnPinInactiveImage = value; }
        }
        public override Image DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Active
        {
            get { return this.dockPanelDockedToolStripAutoHideTabUnPinActiveImage; }
            set { this.dockPanelDockedToolStripAutoHideTabUnPinActiveImage = value; }
        }
        public override Image DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Highlighted
        {
            get { return this.dockPanelDockedToolStripAutoHideTabUnPinHighlightedImage; }
            set { this.dockPanelDockedToolStripAutoHideTabUnPinHighlightedImage = value; }
        }
        /// <summary>
        /// Window images for inactive and active auto-hide tabs, each stored and returned as given.
        /// </summary>
        public override Image DockPanel_Docked_ToolStrip_AutoHide_Tab_InactiveWindow
        {
            get { return this.dockPanelDockedToolStripAutoHideTabInactiveWindowImage; }
            set { this.dockPanelDockedToolStripAutoHideTabInactiveWindowImage = value; }
        }
        public override Image DockPanel_Docked_ToolStrip_AutoHide_Tab_ActiveWindow
        {
            get { return this.dockPanelDockedToolStripAutoHideTabActiveWindowImage; }
            set { this.dockPanelDockedToolStripAutoHideTabActiveWindowImage = value; }
        }
        /// <summary>
        /// The single bool in this region; the getter returns the flag exactly as last set, and the
        /// property itself draws nothing.
        /// </summary>
        public override bool DockPanel_Docked_ToolStrip_ShowBottomBorder
        {
            get { return this.dockPanelDockedToolStripShowBottomBorder; }
            set { this.dockPanelDockedToolStripShowBottomBorder = value; }
        }
        #endregion
        #region "dockpanel - other - properties"
        /// <summary>
        /// Options images for the general dock panel in three states, stored apart from the
        /// document and float-window options images, so each area can use its own glyph.
        /// </summary>
        public override Image DockPanel_InactiveOptions
        {
            get { return this.dockPanelInactiveOptionsImage; }
            set { this.dockPanelInactiveOptionsImage = value; }
        }
        public override Image DockPanel_ActiveOptions
        {
            get { return this.dockPanelActiveOptionsImage; }
            set { this.dockPanelActiveOptionsImage = value; }
        }
        public override Image DockPanel_HighlightedOptions
        {
            get { return this.dockPanelHighlightedOptionsImage; }
            set { this.dockPanelHighlightedOptionsImage = value; }
        }
        /// <summary>
        /// Option-menu icons start here, one field per entry; hide and show toolbar are separate
        /// images, so a consumer that toggles between them reads two properties.
        /// </summary>
        public override Image DockPanel_OptionsMenu_HideToolbar
        {
            get { return this.dockPanelOptionsMenuHideToolbarImage; }
            set { this.dockPanelOptionsMenuHideToolbarImage = value; }
        }
        public override Image DockPanel_OptionsMenu_ShowToolbar
        {
            get { return this.dockPanelOptionsMenuShowToolbarImage; }
            set { this.dockPanelOptionsMenuShowToolbarImage = value; }
        }
        /// <summary>
        /// Detach, print, print preview, edit title and edit tab color each have their own image,
        /// and none falls back to another if left unassigned.
        /// </summary>
        public override Image DockPanel_OptionsMenu_DetachWindow
        {
            get { return this.dockPanelOptionsMenuDetachWindowImage; }
            set { this.dockPanelOptionsMenuDetachWindowImage = value; }
        }
        public override Image DockPanel_OptionsMenu_PrintWindow
        {
            get { return this.dockPanelOptionsMenuPrintWindowImage; }
            set { this.dockPanelOptionsMenuPrintWindowImage = value; }
        }
        public override Image DockPanel_OptionsMenu_PrintPreviewWindow
        {
            get { return this.dockPanelOptionsMenuPrintPreviewWindowImage; }
            set { this.dockPanelOptionsMenuPrintPreviewWindowImage = value; }
        }
        public override Image DockPanel_OptionsMenu_EditTitle
        {
            get { return this.dockPanelOptionsMenuEditTitleImage; }
            set { this.dockPanelOptionsMenuEditTitleImage = value; }
        }
        public override Image DockPanel_OptionsMenu_EditTabColor
        {
            get { return this.dockPanelOptionsMenuEditTabColorImage; }
            set { this.dockPanelOptionsMenuEditTabColorImage = value; }
        }
        /// <summary>
        /// The document splitter color sits with the other dock-panel values, is read and written
        /// directly and is independent of all tab strip colors.
        /// </summary>
        public override Color DockPanel_Document_SplitterColor
        {
            get { return this.dockPanelDocumentSplitterColor; }
            set { this.dockPanelDocumentSplitterColor = value; }
        }
        #endregion
        #region "menu - custom style variables - properties"
        /// <summary>
        /// Menu colors start here: border, background and separator each use their own field, with
        /// no derivation of one from another.
        /// </summary>
        public override Color Menu_BorderColor
        {
            get { return this.menuBorderColor; }
            set { this.menuBorderColor = value; }
        }
        public override Color Menu_BackColor
        {
            get { return this.menuBackColor; }
            set { this.menuBackColor = value; }
        }
        public override Color Menu_SeparatorColor
        {
            get { return this.menuSeparatorColor; }
            set { this.menuSeparatorColor = value; }
        }
        public override Color Menu_SubItem_MouseHover_BorderColor
        {
            get { return this.menuSubItemMouseHoverBorderColor; }
            set { this.menuSubItemMouseHoverBorderColor = value; }
        }
        /// <summary>
        /// Hover background for menu sub-items comes as two colors, BackColor1 and BackColor2;
        /// setting one leaves the other unchanged, so a consumer that uses both may need both
        /// assigned.
        /// </summary>
        public override Color Menu_SubItem_MouseHover_BackColor1
        {
            get { return this.menuSubItemMouseHoverBackColor1; }
            set { this.menuSubItemMouseHoverBackColor1 = value; }
        }
        public override Color Menu_SubItem_MouseHover_BackColor2
        {
            get { return this.menuSubItemMouseHoverBackColor2; }
            set { this.menuSubItemMouseHoverBackColor2 = value; }
        }
        /// <summary>
        /// Colors for the last-pages area and its menu, stored separately and returned as given.
        /// </summary>
        public override Color LastPagesBackColor
        {
            get { return this.lastPagesBackColor; }
            set { this.lastPagesBackColor = value; }
        }
        public override Color LastPagesMenuBackColor
        {
            get { return this.lastPagesMenuBackColor; }
            set { this.lastPagesMenuBackColor = value; }
        }
        /// <summary>
        /// CloseSettingsRect also takes two background colors; like the other numbered pairs, each
        /// is written on its own.
        /// </summary>
        public override Color CloseSettingsRectBackColor1
        {
            get { return this.closeSettingsRectBackColor1; }
            set { this.closeSettingsRectBackColor1 = value; }
        }
        public override Color CloseSettingsRectBackColor2
        {
            get { return this.closeSettingsRectBackColor2; }
            set { this.closeSettingsRectBackColor2 = value; }
        }
        /// <summary>
        /// Menu item hover uses two background colors plus a border color, three independent fields
        /// apart from the sub-item hover values.
        /// </summary>
        public override Color MenuItem_MouseHover_BackColor1
        {
            get { return this.menuItemMouseHoverBackColor1; }
            set { this.menuItemMouseHoverBackColor1 = value; }
        }
        public override Color MenuItem_MouseHover_BackColor2
        {
            get { return this.menuItemMouseHoverBackColor2; }
            set { this.menuItemMouseHoverBackColor2 = value; }
        }
        public override Color MenuItem_MouseHover_BorderColor
        {
            get { return this.menuItemMouseHoverBorderColor; }
            set { this.menuItemMouseHoverBorderColor = value; }
        }
        /// <summary>
        /// Selected-item border and background are their own values, separate from the hover
        /// colors, so selection and hover can look different.
        /// </summary>
        public override Color MenuItem_SelectedBorder
        {
            get { return this.menuItemSelectedBorder; }
            set { this.menuItemSelectedBorder = value; }
        }
        public override Color MenuItem_SelectedBackground
        {
            get { return this.menuItemSelectedBackground; }
            set { this.menuItemSelectedBackground = value; }
        }
        public override Color MenuItem_DefaultTextColor
        {
            get { return this.menuItemDefaultTextColor; }
            set { this.menuItemDefaultTextColor = value; }
        }
        /// <summary>
        /// Arrow color for sub-items is held apart from the default text color, so an arrow does
        /// not follow text color changes.
        /// </summary>
        public override Color MenuSubItemArrowColor
        {
            get { return this.menuSubItemArrowColor; }
            set { this.menuSubItemArrowColor = value; }
        }
        /// <summary>
        /// Expander hover uses the same two-background-plus-border scheme as menu items, but with
        /// fields of its own.
        /// </summary>
        public override Color MenuExpander_MouseHover_BackColor1
        {
            get { return this.menuExpanderMouseHoverBackColor1; }
            set { this.menuExpanderMouseHoverBackColor1 = value; }
        }
        public override Color MenuExpander_MouseHover_BackColor2
        {
            get { return this.menuExpanderMouseHoverBackColor2; }
            set { this.menuExpanderMouseHoverBackColor2 = value; }
        }
        public override Color MenuExpander_MouseHover_BorderColor
        {
            get { return this.menuExpanderMouseHoverBorderColor; }
            set { this.menuExpanderMouseHoverBorderColor = value; }
        }
        /// <summary>
        /// Header back and fore colors for context menus, kept independent of the main menu colors.
        /// </summary>
        public override Color MenuContext_HeaderBackColor
        {
            get { return this.menuContextHeaderBackColor; }
            set { this.menuContextHeaderBackColor = value; }
        }
        public override Color MenuContext_HeaderForeColor
        {
            get { return this.menuContextHeaderForeColor; }
            set { this.menuContextHeaderForeColor = value; }
        }
        /// <summary>
        /// Flat main-menu text colors come in normal and MouseEnter forms; a consumer switching on
        /// mouse enter reads the second property and writes nothing back.
        /// </summary>
        public override Color MainMenu_FlatMenuItem_ForeColor
        {
            get { return this.mainMenuFlatMenuItemForeColor; }
            set { this.mainMenuFlatMenuItemForeColor = value; }
        }
        public override Color MainMenu_FlatMenuItem_ForeColor_MouseEnter
        {
            get { return this.mainMenuFlatMenuItemForeColorMouseEnter; }
            set { this.mainMenuFlatMenuItemForeColorMouseEnter = value; }
        }
        /// <summary>
        /// Header text color for sub-items is separate from ordinary sub-item text, and the
        /// shortcut color below is a third independent value.
        /// </summary>
        public override Color MainMenu_FlatMenuSubItemHeader_ForeColor
        {
            get { return this.mainMenuFlatMenuSubItemHeaderForeColor; }
            set { this.mainMenuFlatMenuSubItemHeaderForeColor = value; }
        }
        public override Color MainMenu_FlatMenuSubItem_ForeColor
        {
            get { return this.mainMenuFlatMenuSubItemForeColor; }
            set { this.mainMenuFlatMenuSubItemForeColor = value; }
        }
        public override Color MainMenu_FlatMenuSubItem_ForeColor_MouseEnter
        {
            get { return this.mainMenuFlatMenuSubItemForeColorMouseEnter; }
            set { this.mainMenuFlatMenuSubItemForeColorMouseEnter = value; }
        }
        public override Color MainMenu_FlatMenuSubItem_ShortcutColor
        {
            get { return this.mainMenuFlatMenuSubItemShortcutColor; }
            set { this.mainMenuFlatMenuSubItemShortcutColor = value; }
        }
        #endregion
        #region "menu - custom style images - properties"
        /// <summary>
        /// Flat main-menu images come in normal and MouseEnter pairs; each half of a pair has its
        /// own field, so swapping the hover image leaves the normal one in place.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Application
        {
            get { return this.mainMenuFlatMenuItemImageApplicationImage; }
            set { this.mainMenuFlatMenuItemImageApplicationImage = value; }
        }
        public override Image MainMenu_FlatMenuItem_Image_Application_MouseEnter
        {
            get { return this.mainMenuFlatMenuItemImageApplicationMouseEnterImage; }
            set { this.mainMenuFlatMenuItemImageApplicationMouseEnterImage = value; }
        }
        /// <summary>
        /// The new, open, reload and save page images each pair with a MouseEnter image; assigning
        /// the normal image does not fill in its hover partner.
        /// </summary>
        public override Image MainMenu_FlatMenuSubItem_Image_Application_NewPage
        {
            get { return this.mainMenuFlatMenuSubItemImageApplicationNewPageImage; }
            set { this.mainMenuFlatMenuSubItemImageApplicationNewPageImage = value; }
        }
        /// <summary>
        /// Backed by the field mainMenuFlatMenuSubItemImageApplicationNewPageMouseEnter. The getter and setter both use it, so a value set here reads
        /// back unchanged.
        /// </summary>
        public override Image MainMenu_FlatMenuSubItem_Image_Application_NewPage_MouseEnter
        {
            get { return this.mainMenuFlatMenuSubItemImageApplicationNewPageMouseEnter; }
            set { this.mainMenuFlatMenuSubItemImageApplicationNewPageMouseEnter = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_OpenPage
        {
            get { return this.mainMenuFlatMenuSubItemImageApplicationOpenPageImage; }
            set { this.mainMenuFlatMenuSubItemImageApplicationOpenPageImage = value; }
        }
        /// <summary>
        /// Backed by the field mainMenuFlatMenuSubItemImageApplicationOpenPageMouseEnter. The getter and setter use the same field.
        /// </summary>
        public override Image MainMenu_FlatMenuSubItem_Image_Application_OpenPage_MouseEnter
        {
            get { return this.mainMenuFlatMenuSubItemImageApplicationOpenPageMouseEnter; }
            set { this.mainMenuFlatMenuSubItemImageApplicationOpenPageMouseEnter = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_ReloadPage
        {
            get { return this.mainMenuFlatMenuSubItemImageApplicationReloadPageImage; }
            set { this.mainMenuFlatMenuSubItemImageApplicationReloadPageImage = value; }
        }
        /// <summary>
        /// Backed by the field mainMenuFlatMenuSubItemImageApplicationReloadPageMouseEnter. The getter and setter use the same field.
        /// </summary>
        public override Image MainMenu_FlatMenuSubItem_Image_Application_ReloadPage_MouseEnter
        {
            get { return this.mainMenuFlatMenuSubItemImageApplicationReloadPageMouseEnter; }
            set { this.mainMenuFlatMenuSubItemImageApplicationReloadPageMouseEnter = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_SavePage
        {
            get { return this.mainMenuFlatMenuSubItemImageApplicationSavePageImage; }
            set { this.mainMenuFlatMenuSubItemImageApplicationSavePageImage = value; }
        }
        /// <summary>
        /// Backed by the field mainMenuFlatMenuSubItemImageApplicationSavePageMouseEnter. The getter and setter use the same field.
        /// </summary>
        public override Image MainMenu_FlatMenuSubItem_Image_Application_SavePage_MouseEnter
        {
            get { return this.mainMenuFlatMenuSubItemImageApplicationSavePageMouseEnter; }
            set { this.mainMenuFlatMenuSubItemImageApplicationSavePageMouseEnter = value; }
        }
        /// <summary>
        /// Print and its MouseEnter image form a pair like the others; a null stored here is
        /// returned as null.
        /// </summary>
        public override Image MainMenu_FlatMenuSubItem_Image_Application_Print
        {
            get { return this.mainMenuFlatMenuSubItemImageApplicationPrintImage; }
            set { this.mainMenuFlatMenuSubItemImageApplicationPrintImage = value; }
        }
        public override Image MainMenu_FlatMenuSubItem_Image_Application_Print_MouseEnter
        {
            get { return this.mainMenuFlatMenuSubItemImageApplicationPrintMouseEnterImage; }
            set { this.mainMenuFlatMenuSubItemImageApplicationPrintMouseEnterImage = value; }
        }
        /// <summary>
        /// Print preview image; its MouseEnter partner is a separate property with its own field.
        /// </summary>
        public override Image MainMenu_FlatMenuSubItem_Image_Application_PrintPreview
        {
            get { return this.mainMenuFlatMenuSubItemImageApplicationPrintPreviewImage; }
            set { this.mainMenuFlatMenuSubItemImageApplicationPrintPreviewImage = value; }
        }
        /// <summary>
        /// Backed by the field mainMenuFlatMenuSubItemImageApplicationPrintPreviewMouseEnter. The getter and setter use the same field.
        /// </summary>
        public override Image MainMenu_FlatMenuSubItem_Image_Application_PrintPreview_MouseEnter
        {
            get { return this.mainMenuFlatMenuSubItemImageApplicationPrintPreviewMouseEnter; }
            set { this.mainMenuFlatMenuSubItemImageApplicationPrintPreviewMouseEnter = value; }
        }
        /// <summary>
        /// Close-all-windows image, paired with the MouseEnter image that follows.
        /// </summary>
        public override Image MainMenu_FlatMenuSubItem_Image_Application_CloseAllWindows
        {
            get { return this.mainMenuFlatMenuSubItemImageApplicationCloseAllWindowsImage; }
            set { this.mainMenuFlatMenuSubItemImageApplicationCloseAllWindowsImage = value; }
        }
        /// <summary>
        /// Backed by the field mainMenuFlatMenuSubItemImageApplicationCloseAllWindowsMouseEnter. The getter and setter use the same field.
        /// </summary>
        public override Image MainMenu_FlatMenuSubItem_Image_Application_CloseAllWindows_MouseEnter
        {
            get { return this.mainMenuFlatMenuSubItemImageApplicationCloseAllWindowsMouseEnter; }
            set { this.mainMenuFlatMenuSubItemImageApplicationCloseAllWindowsMouseEnter = value; }
        }
        /// <summary>
        /// The last image in this region has no MouseEnter counterpart among these properties, so a
        /// consumer reading a hover image for this entry has none to get from here.
        /// </summary>
        public override Image MainMenu_FlatMenuSubItem_Image_Application_AboutTickerChart
        {
            get { return this.mainMenuFlatMenuSubItemImageApplicationAboutTickerChartImage; }
            set { this.mainMenuFlatMenuSubItemImageApplicationAboutTickerChartImage = value; }
        }
        #endregion
    }
}
