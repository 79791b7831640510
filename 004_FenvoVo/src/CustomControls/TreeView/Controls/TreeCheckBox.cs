/*
 * Draws a checkbox as an element inside a custom tree node, using colours and a tick image copied
 * from the current theme at construction. Its measured size is the tick image plus 2 px. A click
 * toggles Checked, raises CheckChanged and invalidates the parent so the change is redrawn.
 * Painting chooses the disabled, hovered or normal palette, draws a two-pixel double border over
 * the fill, and then centres the tick inside a further inset. In the disabled state the tick is
 * drawn at half opacity.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ObtaRia;
using Common;
using System.Windows.Forms;

namespace FenvoVo.CustomControls.TreeView.Controls
{
    public class TreeCheckBox : CustomTreeNodeControl
    {
        public event EventHandler CheckChanged;

        /// <summary>
        /// These values are read once in the constructor, so a theme switch afterwards does not
        /// change the colours of an existing instance.
        /// </summary>
        Color outerBorderColor;
        Color innerBorderColor;
        Color outerBorderColorHover;
        Color innerBorderColorHover;
        Color fillColor1;
        Color fillColor2;
        Image tick;

        Color outerBorderColorDisabled;
        Color innerBorderColorDisabled;
        Color fillColorDisabled;


        public TreeCheckBox()
        {
            var theme = ObtaRia.Main.CurrentTheme;
            //Border
            outerBorderColor = theme.CheckBoxBorderColorOuter;
            innerBorderColor = theme.CheckBoxBorderColorInner;
            outerBorderColorHover = theme.CheckBoxBorderColorOuterFocus;
            innerBorderColorHover = theme.CheckBoxBorderColorInnerFocus;

            //FillColor
            fillColor1 = theme.CheckBoxFillColor1;
            fillColor2 = theme.CheckBoxFillColor2;

            //ticke
            tick = theme.CheckBoxtick;

            //Border
            outerBorderColorDisabled = theme.CheckBoxDisabledBorderColorOuter;
            innerBorderColorDisabled = theme.CheckBoxDisabledBorderColorInner;
            fillColorDisabled = theme.CheckBoxDisabledFillColor;

        }

        protected internal override System.Drawing.Size MeasureControlSize(Graphics g)
        {
            // For example, a 12x12 tick gives a 14x14 control.
            return new Size(tick.Width + 2, tick.Height + 2);
        }

        protected internal override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Checked is toggled before the event is raised, so handlers already see the new
            // state.
            Checked = !Checked;
            if (CheckChanged != null)
                CheckChanged(this, EventArgs.Empty);
            if (Parent != null)
                Parent.Invalidate();
        }



        protected internal override void OnPaint(Graphics g)
        {
            // All the borders and insets below are derived from this rounded rectangle.
            Rectangle r = Rectangle.Round(ClientRectangle);

            if (!Enabled)
            {
                using (SolidBrush sb = new SolidBrush(fillColorDisabled))
                {
                    g.FillRectangle(sb, r);
                }

                using (Pen p = new Pen(outerBorderColorDisabled))
                {
                    // The outer border is drawn one pixel shorter than the rectangle and the inner
                    // border is inset by 1 px. For a 14x14 rectangle at the origin, the outer
                    // border is (0,0,14,13) and the inner border is (1,1,12,11).
                    g.DrawRectangle(p, new Rectangle(r.X, r.Y, r.Width, r.Height - 1));
                }

                using (Pen p = new Pen(innerBorderColorDisabled))
                {
                    g.DrawRectangle(p, new Rectangle(r.X + 1, r.Y + 1, r.Width - 2, r.Height - 3));
                }

            }
            else
            {
                // The gradient runs diagonally from the top-left pixel to the bottom-right pixel.
                using (LinearGradientBrush b = new LinearGradientBrush(new Point(r.X, r.Y), new Point(r.X + r.Width - 1, r.Y + r.Height - 1), fillColor1, fillColor2))
                {
                    g.FillRectangle(b, r);
                }
                if (IsHovered)
                {
                    using (Pen p = new Pen(outerBorderColorHover))
                    {
                        g.DrawRectangle(p, new Rectangle(r.X, r.Y, r.Width, r.Height - 1));
                    }

                    using (Pen p = new Pen(innerBorderColorHover))
                    {
                        g.DrawRectangle(p, new Rectangle(r.X + 1, r.Y + 1, r.Width - 2, r.Height - 3));
                    }
                }
                else
                {
                    using (Pen p = new Pen(outerBorderColor))
                    {
                        g.DrawRectangle(p, new Rectangle(r.X, r.Y, r.Width, r.Height - 1));
                    }

                    using (Pen p = new Pen(innerBorderColor))
                    {
                        g.DrawRectangle(p, new Rectangle(r.X + 1, r.Y + 1, r.Width - 2, r.Height - 3));
                    }
                }
            }

            // The tick area is inset 2 px on each side and by 5 px in total height. For example,
            // 14x14 becomes (2,2,10,9).
            r = new Rectangle(r.X + 2, r.Y + 2, r.Width - 4, r.Height - 5);
            if (Checked)
            {
                // The tick is drawn at its own size, centred on the inset area. A 12x12 tick in
                // (2,2,10,9) gives x = 2 + 5 - 6 = 1 and y = 2 + 4 - 6 = 0.
                Rectangle tickRect = new Rectangle(r.X + r.Width / 2 - tick.Width / 2, r.Y + (r.Height) / 2 - tick.Height / 2, tick.Width, tick.Height);
                if (Enabled)
                {
                    g.DrawImageUnscaledAndClipped(tick, tickRect);
                }
                else
                {
                    // When disabled, the tick is drawn through DrawingUtils with an alpha of 0.5
                    // instead of the unscaled draw.
                    DrawingUtils.drawAlphaImage(g, tick, tickRect, 0.5f);
                }
            }
        }

    }
}
