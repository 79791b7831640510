/*
 * Declares the palette state that the constructor, painting and mouse handlers share.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using ObtaRia;

namespace FenvoVo.CustomControls
{
	public partial class ColorMenuStripItem
	{
		#region Fields

		private Color m_BackColor;
		private Color m_MoreBorderColor;
		private Color m_MoreFill1;
		private Color m_MoreFill2;
		private Color m_MoreColor;
		private FontMapper m_NormalFont;

		private ColorBox m_CurrentColorBox;
		private ColorBox m_OverColorBox;
		private ColorMenuStripItem.ColorSelectedEventHandler colorSelectedEventHandler;

		/// <summary>
		/// Holds a BoxState value, cast to int, for the More Colors button.
		/// </summary>
		private int m_MoreColorsBoxState;

		private Color[][] m_ColorArray;

		List<ColorBox> m_ColorBoxes = new List<ColorBox>();
		private ColorDialog m_Colors;
		private Color m_CurrentColor;
		private Rectangle m_MoreRect = Rectangle.Empty;
		/// <summary>
		/// Starts true. FillColors clears it, and button painting and mouse handling wait for that.
		/// </summary>
		private bool m_DoneLoading = true;
		private StringFormat m_StringFormat;
		#endregion
	}
}
