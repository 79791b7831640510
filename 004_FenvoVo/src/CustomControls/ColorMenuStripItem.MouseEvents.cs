/*
 * Handles mouse input for a color-picker menu item. Mouse moves set the hovered box and the More
 * Colors button state. A release picks a box, raises colorSelectedEventHandler, and over the
 * button opens the m_Colors dialog. Each handler ends with Invalidate so that DoPaintMe redraws
 * from the shared fields.
 */
using System;
using System.Windows.Forms;
using Common;

namespace FenvoVo.CustomControls
{
	public partial class ColorMenuStripItem
	{
		/// <summary>
		/// OnMouseMove
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// Once m_DoneLoading is set, this returns before any state change or repaint. Mouse
			// down and up have the same check.
			if (m_DoneLoading)
			{
				return;
			}

			//Find matching box
			foreach (ColorBox box in m_ColorBoxes)
			{
				if (box.HasPoint(e.X, e.Y))
				{
					m_OverColorBox = box;
					break;
				}
			}

			//More Box
			if (m_MoreRect.Contains(e.Location))
			{
				//Hover
				if (m_MoreColorsBoxState != (int)BoxState.Down)
				{
					// A press made inside the button stays Down while the pointer moves within it.
					m_MoreColorsBoxState = (int)BoxState.Over;
				}
			}
			else
			{
               m_MoreColorsBoxState = (int)BoxState.Normal;
			}

			Invalidate();
		}

		/// <summary>
		/// OnMouseDown
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (m_DoneLoading)
			{
				return;
			}

			//More Box
			if (m_MoreRect.Contains(e.Location))
			{
                m_MoreColorsBoxState = (int)BoxState.Down;
			}
		}

		/// <summary>
		/// OnMouseUp
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if (m_DoneLoading)
			{
				return;
			}

			//Find matching box
			foreach (ColorBox box in m_ColorBoxes)
			{
				if (box.HasPoint(e.X, e.Y))
				{
					// A box with an empty color can't become the selection.
					if (!box.Color.IsEmpty)
					{
						m_CurrentColorBox = box;
						break;
					}
				}
			}

			//More Box
			if (m_MoreRect.Contains(e.Location))
			{
                m_MoreColorsBoxState = (int)BoxState.Over;
			}
			else
			{
                m_MoreColorsBoxState = (int)BoxState.Normal;
			}

			// This fires on every release, wherever it lands, because m_CurrentColorBox keeps an
			// earlier selection.
			if (m_CurrentColorBox != null && (colorSelectedEventHandler != null))
			{
				colorSelectedEventHandler(this, m_CurrentColorBox.Color);
			}

			if (m_MoreRect.Contains(e.Location))
			{
				// The dialog opens on the item's current Color. On OK, Color takes the dialog's
				// value and the handler is raised with it.
				m_Colors.Color = Color;
				if (m_Colors.ShowDialog() == DialogResult.OK)
				{
					Color = m_Colors.Color;
					if (colorSelectedEventHandler != null)
					{
						colorSelectedEventHandler(this, m_Colors.Color);
					}
				}
			}
			Invalidate();
		}

		/// <summary>
		/// OnMouseLeave
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			// Clearing this removes the hover mark, because DoPaintMe compares each box with this
			// field.
			m_OverColorBox = null;
			Invalidate();
		}
	}
}
