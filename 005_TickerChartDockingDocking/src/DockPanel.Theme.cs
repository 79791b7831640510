/*
 * Copies the current theme's font, caption and pin images, and tab and floating-window colours
 * onto the panel, replacing the system-colour defaults. The constructor calls it through the
 * partial LoadLook before it builds its areas, so the first layout and paint already use these
 * values. The theme is read once, at construction, and the panel keeps what it was given then.
 */
using Common;
using ObtaRia;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// The panel's look taken from the current theme.
	/// </summary>
	public partial class DockPanel
	{
		/// <summary>
		/// The font of the panes' captions.
		/// </summary>
		public FontMapper DockPanelFont { get; set; }

		partial void LoadLook()
		{
			cls_Theme theme = Main.CurrentTheme;
			// A panel made before any theme is set keeps the plain look.
			if (theme == null)
				return;
			// The theme's normal font becomes the caption font.
			DockPanelFont = theme.NormalFont;

			// Every image and colour property with a default in the Look file is set here one for
			// one, so a theme value replaces the default even when it is null or empty.
			DockPanel_InactiveClose = theme.DockPanel_InactiveClose;
			DockPanel_ActiveClose = theme.DockPanel_ActiveClose;
			DockPanel_HighlightedClose = theme.DockPanel_HighlightedClose;
			DockPanel_InactiveOptions = theme.DockPanel_InactiveOptions;
			DockPanel_ActiveOptions = theme.DockPanel_ActiveOptions;
			DockPanel_HighlightedOptions = theme.DockPanel_HighlightedOptions;
			DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Inactive = theme.DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Inactive;
			DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Active = theme.DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Active;
			DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Highlighted = theme.DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Highlighted;
			DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Inactive = theme.DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Inactive;
			DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Active = theme.DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Active;
			DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Highlighted = theme.DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Highlighted;

			DockPanel_Docked_ToolStrip_AutoHide_Tab_BorderColor = theme.DockPanel_Docked_ToolStrip_AutoHide_Tab_BorderColor;
			DockPanel_Docked_ToolStrip_AutoHide_Tab_ActiveBackColor = theme.DockPanel_Docked_ToolStrip_AutoHide_Tab_ActiveBackColor;
			DockPanel_Docked_ToolStrip_AutoHide_Tab_InactiveBackColor = theme.DockPanel_Docked_ToolStrip_AutoHide_Tab_InactiveBackColor;

			DockPanel_Document_ToolStrip_Tab_ActiveFocused_BackColor = theme.DockPanel_Document_ToolStrip_Tab_ActiveFocused_BackColor;
			DockPanel_Document_ToolStrip_Tab_ActiveUnfocused_BackColor = theme.DockPanel_Document_ToolStrip_Tab_ActiveUnfocused_BackColor;
			DockPanel_Document_ToolStrip_Tab_Inactive_BackColor = theme.DockPanel_Document_ToolStrip_Tab_Inactive_BackColor;
			DockPanel_Document_ToolStrip_Tab_MouseOver_BackColor = theme.DockPanel_Document_ToolStrip_Tab_MouseOver_BackColor;
			DockPanel_Document_ToolStrip_Tab_Active_ForeColor = theme.DockPanel_Document_ToolStrip_Tab_Active_ForeColor;
			DockPanel_Document_ToolStrip_Tab_Inactive_ForeColor = theme.DockPanel_Document_ToolStrip_Tab_Inactive_ForeColor;

			DockPanel_FloatWindow_ActiveBackColor1 = theme.DockPanel_FloatWindow_ActiveBackColor1;
			DockPanel_FloatWindow_ActiveBackColor2 = theme.DockPanel_FloatWindow_ActiveBackColor2;
			DockPanel_FloatWindow_ActiveBackColor3 = theme.DockPanel_FloatWindow_ActiveBackColor3;
			DockPanel_FloatWindow_ActiveBackColor4 = theme.DockPanel_FloatWindow_ActiveBackColor4;
			DockPanel_FloatWindow_InactiveBackColor1 = theme.DockPanel_FloatWindow_InactiveBackColor1;
			DockPanel_FloatWindow_InactiveBackColor2 = theme.DockPanel_FloatWindow_InactiveBackColor2;
			DockPanel_FloatWindow_InactiveBackColor3 = theme.DockPanel_FloatWindow_InactiveBackColor3;
			DockPanel_FloatWindow_InactiveBackColor4 = theme.DockPanel_FloatWindow_InactiveBackColor4;
			DockPanel_FloatWindow_ActiveForeColor = theme.DockPanel_FloatWindow_ActiveForeColor;
			DockPanel_FloatWindow_InactiveForeColor = theme.DockPanel_FloatWindow_InactiveForeColor;
		}
	}
}
