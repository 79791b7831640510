/*
 * Shows a fixed palette of 80 color swatches, 10 per row in 8 rows, all painted on this one user
 * control and picked with the left mouse button. Swatch colors come from the current theme, and
 * each swatch is a ColorPickerButtonControl stored under its ARGB value, so SelectedColor can find
 * its swatch directly. The mouse handlers pass the pointer to every swatch, gather whether any
 * state changed and invalidate once; Paint then asks every swatch to draw itself. A click on a
 * swatch updates SelectedColor and raises ColorChanged, while setting SelectedColor from code only
 * moves the highlight.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using ObtaRia;

namespace FenvoVo.CustomControls.CustomColorPickerControl
{
    public class ColorPickerControl : UserControl
    {
        /// <summary>
        /// The event carries no arguments; handlers read SelectedColor, which is already updated
        /// when it is raised.
        /// </summary>
        public delegate void LineColorChangedEventHandler();
        public event LineColorChangedEventHandler ColorChanged;

        /// <summary>
        /// Keyed by Color.ToArgb, so two theme colors with the same ARGB value cannot both be
        /// added: Dictionary.Add would throw during construction.
        /// </summary>
        private Dictionary<int, ColorPickerButtonControl> buttons;

        private Color selectedColor;

        public Color SelectedColor
        {
            get { return selectedColor; }
            // Clears hover and clicked on every swatch and invalidates, then marks the swatch with
            // the matching ARGB as clicked; a color not in the palette is still stored but leaves
            // no swatch highlighted. Setting it never raises ColorChanged.
            set
            {
                selectedColor = value;
                ResetButtonsState();
                if (buttons.ContainsKey(selectedColor.ToArgb()))
                {
                    buttons[selectedColor.ToArgb()].IsClicked = true;
                }
            }
        }

        public ColorPickerControl()
        {
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            // InitDesigner has to run before the lookup and the SelectedColor assignment below,
            // because both read the buttons dictionary that it creates and fills.
            InitializeComponent();
            InitDesigner();

            //default selected color is White
            ColorPickerButtonControl selected = buttons[ObtaRia.Main.CurrentTheme.ColorPickerControl_White.ToArgb()];
           
            SelectedColor = selected.ButtonColor;

            this.Paint += new PaintEventHandler(ColorPickerControl_Paint);
            this.MouseMove += new MouseEventHandler(ColorPickerControl_MouseMove);
            this.MouseLeave += new EventHandler(ColorPickerControl_MouseLeave);
            this.MouseClick += new MouseEventHandler(ColorPickerControl_MouseClick);
        }

        private void InitDesigner()
        {
            // Size is set before any InitButton call because each swatch's rectangle is computed
            // against ClientRectangle at that moment; this class never recomputes them, so later
            // resizing does not move the swatches.
            this.Size = new Size(250, 215);
            this.BackColor = Color.Transparent;
            this.buttons = new Dictionary<int, ColorPickerButtonControl>();

            InitButton(0, 0, ObtaRia.Main.CurrentTheme.ColorPickerControl_White);
            InitButton(0, 1, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightGray1);
            InitButton(0, 2, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightGray2);
            InitButton(0, 3, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightGray3);
            InitButton(0, 4, ObtaRia.Main.CurrentTheme.ColorPickerControl_Gray1);
            InitButton(0, 5, ObtaRia.Main.CurrentTheme.ColorPickerControl_Gray2);
            InitButton(0, 6, ObtaRia.Main.CurrentTheme.ColorPickerControl_DarkGray1);
            InitButton(0, 7, ObtaRia.Main.CurrentTheme.ColorPickerControl_DarkGray2);
            InitButton(0, 8, ObtaRia.Main.CurrentTheme.ColorPickerControl_DarkGray3);
            InitButton(0, 9, ObtaRia.Main.CurrentTheme.ColorPickerControl_Black);

            InitButton(1, 0, ObtaRia.Main.CurrentTheme.ColorPickerControl_Red);
            InitButton(1, 1, ObtaRia.Main.CurrentTheme.ColorPickerControl_Orange);
            InitButton(1, 2, ObtaRia.Main.CurrentTheme.ColorPickerControl_Yellow);
            InitButton(1, 3, ObtaRia.Main.CurrentTheme.ColorPickerControl_Green1);
            InitButton(1, 4, ObtaRia.Main.CurrentTheme.ColorPickerControl_Green2);
            InitButton(1, 5, ObtaRia.Main.CurrentTheme.ColorPickerControl_Cyan);
            InitButton(1, 6, ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue);
            InitButton(1, 7, ObtaRia.Main.CurrentTheme.ColorPickerControl_Purple1);
            InitButton(1, 8, ObtaRia.Main.CurrentTheme.ColorPickerControl_Purple2);
            InitButton(1, 9, ObtaRia.Main.CurrentTheme.ColorPickerControl_Pink);

            InitButton(2, 0, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightRed1);
            InitButton(2, 1, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightOrange1);
            InitButton(2, 2, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightYellow1);
            InitButton(2, 3, ObtaRia.Main.CurrentTheme.ColorPickerControl_Green1Light1);
            InitButton(2, 4, ObtaRia.Main.CurrentTheme.ColorPickerControl_Green2Light1);
            InitButton(2, 5, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightCyan1);
            InitButton(2, 6, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightBlue1);
            InitButton(2, 7, ObtaRia.Main.CurrentTheme.ColorPickerControl_Purple1Light1);
            InitButton(2, 8, ObtaRia.Main.CurrentTheme.ColorPickerControl_Purple2Light1);
            InitButton(2, 9, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightPink1);

            InitButton(3, 0, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightRed2);
            InitButton(3, 1, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightOrange2);
            InitButton(3, 2, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightYellow2);
            InitButton(3, 3, ObtaRia.Main.CurrentTheme.ColorPickerControl_Green1Light2);
            InitButton(3, 4, ObtaRia.Main.CurrentTheme.ColorPickerControl_Green2Light2);
            InitButton(3, 5, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightCyan2);
            InitButton(3, 6, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightBlue2);
            InitButton(3, 7, ObtaRia.Main.CurrentTheme.ColorPickerControl_Purple1Light2);
            InitButton(3, 8, ObtaRia.Main.CurrentTheme.ColorPickerControl_Purple2Light2);
            InitButton(3, 9, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightPink2);

            InitButton(4, 0, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightRed3);
            InitButton(4, 1, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightOrange3);
            InitButton(4, 2, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightYellow3);
            InitButton(4, 3, ObtaRia.Main.CurrentTheme.ColorPickerControl_Green1Light3);
            InitButton(4, 4, ObtaRia.Main.CurrentTheme.ColorPickerControl_Green2Light3);
            InitButton(4, 5, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightCyan3);
            InitButton(4, 6, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightBlue3);
            InitButton(4, 7, ObtaRia.Main.CurrentTheme.ColorPickerControl_Purple1Light3);
            InitButton(4, 8, ObtaRia.Main.CurrentTheme.ColorPickerControl_Purple2Light3);
            InitButton(4, 9, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightPink3);

            InitButton(5, 0, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightRed4);
            InitButton(5, 1, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightOrange4);
            InitButton(5, 2, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightYellow4);
            InitButton(5, 3, ObtaRia.Main.CurrentTheme.ColorPickerControl_Green1Light4);
            InitButton(5, 4, ObtaRia.Main.CurrentTheme.ColorPickerControl_Green2Light4);
            InitButton(5, 5, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightCyan4);
            InitButton(5, 6, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightBlue4);
            InitButton(5, 7, ObtaRia.Main.CurrentTheme.ColorPickerControl_Purple1Light4);
            InitButton(5, 8, ObtaRia.Main.CurrentTheme.ColorPickerControl_Purple2Light4);
            InitButton(5, 9, ObtaRia.Main.CurrentTheme.ColorPickerControl_LightPink4);

            InitButton(6, 0, ObtaRia.Main.CurrentTheme.ColorPickerControl_DarkRed1);
            InitButton(6, 1, ObtaRia.Main.CurrentTheme.ColorPickerControl_DarkOrange1);
            InitButton(6, 2, ObtaRia.Main.CurrentTheme.ColorPickerControl_DarkYellow1);
            InitButton(6, 3, ObtaRia.Main.CurrentTheme.ColorPickerControl_Green1Dark1);
            InitButton(6, 4, ObtaRia.Main.CurrentTheme.ColorPickerControl_Green2Dark1);
            InitButton(6, 5, ObtaRia.Main.CurrentTheme.ColorPickerControl_DarkCyan1);
            InitButton(6, 6, ObtaRia.Main.CurrentTheme.ColorPickerControl_DarkBlue1);
            InitButton(6, 7, ObtaRia.Main.CurrentTheme.ColorPickerControl_Purple1Dark1);
            InitButton(6, 8, ObtaRia.Main.CurrentTheme.ColorPickerControl_Purple2Dark1);
            InitButton(6, 9, ObtaRia.Main.CurrentTheme.ColorPickerControl_DarkPink1);

            InitButton(7, 0, ObtaRia.Main.CurrentTheme.ColorPickerControl_DarkRed2);
            InitButton(7, 1, ObtaRia.Main.CurrentTheme.ColorPickerControl_DarkOrange2);
            InitButton(7, 2, ObtaRia.Main.CurrentTheme.ColorPickerControl_DarkYellow2);
            InitButton(7, 3, ObtaRia.Main.CurrentTheme.ColorPickerControl_Green1Dark2);
            InitButton(7, 4, ObtaRia.Main.CurrentTheme.ColorPickerControl_Green2Dark2);
            InitButton(7, 5, ObtaRia.Main.CurrentTheme.ColorPickerControl_DarkCyan2);
            InitButton(7, 6, ObtaRia.Main.CurrentTheme.ColorPickerControl_DarkBlue2);
            InitButton(7, 7, ObtaRia.Main.CurrentTheme.ColorPickerControl_Purple1Dark2);
            InitButton(7, 8, ObtaRia.Main.CurrentTheme.ColorPickerControl_Purple2Dark2);
            InitButton(7, 9, ObtaRia.Main.CurrentTheme.ColorPickerControl_DarkPink2);
        }

        /// <summary>
        /// Every swatch is 23 by 23 pixels, the same as the grid step in GetButtonLocation, so
        /// neighbouring outer rectangles touch and the visible gap comes from the swatch's own
        /// inset.
        /// </summary>
        private void InitButton(int rowIndex, int colIndex, Color backColor)
        {
            ColorPickerButtonControl button = new ColorPickerButtonControl();
            button.ButtonColor = backColor;
            button.PrepareRect(GetButtonLocation(rowIndex, colIndex), new Size(23, 23), ClientRectangle);

            this.buttons.Add(button.ButtonColor.ToArgb(), button);
        }

        /// <summary>
        /// The grid starts at (10, 5) with a 23-pixel step, and rows from index 2 on are pushed
        /// down an extra 10 pixels to set off the first two rows. Example: row 2, column 3 gives x
        /// = 10 + 69 = 79 and y = 5 + 46 + 10 = 61; row 7, column 9 gives (217, 176) and ends at
        /// (240, 199), inside the 250 by 215 control before the rtl adjustment in PrepareRect.
        /// </summary>
        private Point GetButtonLocation(int rowIndex, int colIndex)
        {
            int startXPosition = 10;
            int startYPosition = 5;

            int buttonIndentX = colIndex * (23);
            int buttonIndentY = rowIndex * (23);

            int x = startXPosition + buttonIndentX;
            int y = startYPosition + buttonIndentY;

            if (rowIndex > 1)
            {
                y = y + 10;
            }
            return new Point(x, y);
        }

        /// <summary>
        /// Called only from the SelectedColor setter; it clears each swatch's hover flag as well as
        /// its clicked flag.
        /// </summary>
        private void ResetButtonsState()
        {
            foreach (var button in buttons.Values)
            {
                button.ResetState();
            }
            Invalidate();
        }

        /// <summary>
        /// Only left clicks count. Every swatch sees the click, so those not under the point lose
        /// their clicked state; a click between swatches therefore clears the highlight, keeps the
        /// previous SelectedColor value and raises no event.
        /// </summary>
        private void ColorPickerControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            bool needInvalidate = false;
            bool clicked = false;

            foreach (var button in buttons.Values)
            {
                bool needInvalidateForThisButton;

                button.HandleMouseClick(e.Location, out needInvalidateForThisButton);

                // For the hit swatch, assigning SelectedColor resets every swatch and marks this
                // one clicked again, which also drops its hover flag until the next mouse move;
                // swatches handled later in the loop lie outside the point and end unclicked
                // either way.
                if (button.IsClicked)
                {
                    clicked = true;
                    SelectedColor = button.ButtonColor;
                }

                needInvalidate |= needInvalidateForThisButton;
            }

            if (needInvalidate)
            {
                Invalidate();
            }
            // Raised whenever a swatch is hit, even if it was already the selected color.
            if (clicked && ColorChanged != null)
            {
                ColorChanged();
            }
        }

        /// <summary>
        /// Clears only hover, so the selected swatch keeps its highlight; a repaint is requested
        /// even if nothing was hovered.
        /// </summary>
        private void ColorPickerControl_MouseLeave(object sender, EventArgs e)
        {
            foreach (var button in buttons.Values)
            {
                button.HandleMouseLeave();
            }

            Invalidate();
        }

        /// <summary>
        /// Repaints only when at least one swatch's hover flag changed, so motion within a single
        /// swatch causes no redraw.
        /// </summary>
        private void ColorPickerControl_MouseMove(object sender, MouseEventArgs e)
        {
            bool needInvalidate = false;

            foreach (var button in buttons.Values)
            {
                bool needInvalidateForThisButton;

                button.HandleMouseMove(e.Location, out needInvalidateForThisButton);

                needInvalidate |= needInvalidateForThisButton;
            }

            if (needInvalidate)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// An exception from any swatch's Draw is logged through ServerLogger and swallowed, and
        /// the swatches after it in the enumeration are not drawn in that pass.
        /// </summary>
        private void ColorPickerControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                foreach (var button in buttons.Values)
                {
                    button.Draw(e.Graphics);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

            this.AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion
    }
}
