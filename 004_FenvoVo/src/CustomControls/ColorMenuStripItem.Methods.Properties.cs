/*
 * Exposes the palette's current color; setting it also marks the first box whose color equals the
 * value as the one painted selected.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ObtaRia;

namespace FenvoVo.CustomControls
{
	public partial class ColorMenuStripItem
	{
		#region Properties

		/// <summary>
		/// Color
		/// </summary>
		public Color Color
		{
			get
			{
				return this.m_CurrentColor;
			}
			set
			{
				this.m_CurrentColor = value;
				foreach (ColorBox cb in m_ColorBoxes)
				{
					if (cb.Color.Equals(value))
					{
						this.m_CurrentColorBox = cb;
						return;
					}
				}
			}
		}
		#endregion
	}
}
