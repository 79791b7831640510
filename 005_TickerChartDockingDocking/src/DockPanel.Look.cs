/*
 * Holds the default images and colours for the panel's captions, tabs, auto-hide tabs and floating
 * windows. Each is an auto-property initialised from the system colours and can be set afterwards.
 * CaptionGlyphs draws the default close, options and pin images as 16-pixel bitmaps in one colour.
 * The initialisers run for each DockPanel before its constructor body, so every panel builds its
 * own bitmaps, and LoadLook can overwrite them there.
 */
using System.Drawing;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// The colours and images the panel paints its tabs, captions and floating windows with. They
	/// start from the system colours; the theme file, once built in, sets them from the current
	/// theme.
	/// </summary>
	public partial class DockPanel
	{
		/// <summary>
		/// Each triple is one glyph in three states: ControlDark for inactive, ControlText for
		/// active, Highlight for highlighted.
		/// </summary>
		public Image DockPanel_InactiveClose { get; set; } = CaptionGlyphs.Close(SystemColors.ControlDark);
		public Image DockPanel_ActiveClose { get; set; } = CaptionGlyphs.Close(SystemColors.ControlText);
		public Image DockPanel_HighlightedClose { get; set; } = CaptionGlyphs.Close(SystemColors.Highlight);
		public Image DockPanel_InactiveOptions { get; set; } = CaptionGlyphs.Options(SystemColors.ControlDark);
		public Image DockPanel_ActiveOptions { get; set; } = CaptionGlyphs.Options(SystemColors.ControlText);
		public Image DockPanel_HighlightedOptions { get; set; } = CaptionGlyphs.Options(SystemColors.Highlight);
		/// <summary>
		/// Pin with true draws the pinned glyph, with false the unpinned one.
		/// </summary>
		public Image DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Inactive { get; set; } = CaptionGlyphs.Pin(SystemColors.ControlDark, true);
		public Image DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Active { get; set; } = CaptionGlyphs.Pin(SystemColors.ControlText, true);
		public Image DockPanel_Docked_ToolStrip_AutoHide_Tab_Pin_Highlighted { get; set; } = CaptionGlyphs.Pin(SystemColors.Highlight, true);
		public Image DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Inactive { get; set; } = CaptionGlyphs.Pin(SystemColors.ControlDark, false);
		public Image DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Active { get; set; } = CaptionGlyphs.Pin(SystemColors.ControlText, false);
		public Image DockPanel_Docked_ToolStrip_AutoHide_Tab_UnPin_Highlighted { get; set; } = CaptionGlyphs.Pin(SystemColors.Highlight, false);

		public Color DockPanel_Docked_ToolStrip_AutoHide_Tab_BorderColor { get; set; } = SystemColors.ControlDark;
		public Color DockPanel_Docked_ToolStrip_AutoHide_Tab_ActiveBackColor { get; set; } = SystemColors.ControlLightLight;
		public Color DockPanel_Docked_ToolStrip_AutoHide_Tab_InactiveBackColor { get; set; } = SystemColors.ControlLight;

		/// <summary>
		/// Colours DockPaneStrip falls back to when a content sets none of its own.
		/// </summary>
		public Color DockPanel_Document_ToolStrip_Tab_ActiveFocused_BackColor { get; set; } = SystemColors.Highlight;
		public Color DockPanel_Document_ToolStrip_Tab_ActiveUnfocused_BackColor { get; set; } = SystemColors.ControlLightLight;
		public Color DockPanel_Document_ToolStrip_Tab_Inactive_BackColor { get; set; } = SystemColors.ControlLight;
		public Color DockPanel_Document_ToolStrip_Tab_MouseOver_BackColor { get; set; } = SystemColors.ControlLightLight;
		public Color DockPanel_Document_ToolStrip_Tab_Active_ForeColor { get; set; } = SystemColors.ControlText;
		public Color DockPanel_Document_ToolStrip_Tab_Inactive_ForeColor { get; set; } = SystemColors.GrayText;

		/// <summary>
		/// Four back colours for each state; the active set runs from the gradient caption colour
		/// to the active caption colour and back again.
		/// </summary>
		public Color DockPanel_FloatWindow_ActiveBackColor1 { get; set; } = SystemColors.GradientActiveCaption;
		public Color DockPanel_FloatWindow_ActiveBackColor2 { get; set; } = SystemColors.ActiveCaption;
		public Color DockPanel_FloatWindow_ActiveBackColor3 { get; set; } = SystemColors.ActiveCaption;
		public Color DockPanel_FloatWindow_ActiveBackColor4 { get; set; } = SystemColors.GradientActiveCaption;
		public Color DockPanel_FloatWindow_InactiveBackColor1 { get; set; } = SystemColors.ControlLight;
		public Color DockPanel_FloatWindow_InactiveBackColor2 { get; set; } = SystemColors.Control;
		public Color DockPanel_FloatWindow_InactiveBackColor3 { get; set; } = SystemColors.Control;
		public Color DockPanel_FloatWindow_InactiveBackColor4 { get; set; } = SystemColors.ControlLight;
		public Color DockPanel_FloatWindow_ActiveForeColor { get; set; } = SystemColors.ActiveCaptionText;
		public Color DockPanel_FloatWindow_InactiveForeColor { get; set; } = SystemColors.ControlText;
	}

	/// <summary>
	/// The caption buttons' plain images, drawn in one colour, used until a theme gives its own.
	/// </summary>
	internal static class CaptionGlyphs
	{
		/// <summary>
		/// Side of every glyph bitmap in pixels; each drawing below stays within pixels 2 to 13.
		/// </summary>
		private const int GlyphSize = 16;

		public static Image Close(Color color)
		{
			// The rest of the bitmap stays transparent; only the two diagonals of the cross are
			// drawn.
			Bitmap bitmap = new Bitmap(GlyphSize, GlyphSize);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Pen pen = new Pen(color, 1.6f))
			{
				g.DrawLine(pen, 4, 4, 11, 11);
				g.DrawLine(pen, 11, 4, 4, 11);
			}
			return bitmap;
		}

		public static Image Options(Color color)
		{
			Bitmap bitmap = new Bitmap(GlyphSize, GlyphSize);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Brush brush = new SolidBrush(color))
				g.FillPolygon(brush, new[] { new Point(4, 6), new Point(12, 6), new Point(8, 11) });
			return bitmap;
		}

		public static Image Pin(Color color, bool pinned)
		{
			Bitmap bitmap = new Bitmap(GlyphSize, GlyphSize);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Pen pen = new Pen(color))
			{
				// Pinned, the pin head stands upright with a crossbar and a point below it;
				// unpinned, the head lies on its side with the point to the left.
				if (pinned)
				{
					g.DrawRectangle(pen, 6, 3, 4, 6);
					g.DrawLine(pen, 4, 9, 12, 9);
					g.DrawLine(pen, 8, 9, 8, 13);
				}
				else
				{
					g.DrawRectangle(pen, 6, 6, 6, 4);
					g.DrawLine(pen, 6, 4, 6, 12);
					g.DrawLine(pen, 2, 8, 6, 8);
				}
			}
			return bitmap;
		}
	}
}
