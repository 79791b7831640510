/*
 * Draws a row of four category buttons directly on this control's surface and tracks which one is
 * selected, with All meaning none. The buttons are DrawnLabelControl objects that are never added
 * to Controls, so this control lays them out on its first paint, draws them on every paint and
 * does its own hit testing on mouse move and click. Clicking a button selects it, clicking the
 * selected one again goes back to All, and every click that lands on a button raises
 * TechnicalIndicatorCategoryChanged. The SelectedCategory setter, ResetButtons and the click
 * handler all change the same button colors and hover flags, then call Invalidate to show the
 * change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.DrawnControls;
using TickerChartLive.Services.ChartIndicators;

namespace TickerChartLive.Views.Controls.ChartIndicators
{
    public class TechnicalIndicatorCategoriesControl : UserControl
    {
        #region Fields
        /// <summary>
        /// Raised only from the click handler, after both selecting and clearing; assigning
        /// SelectedCategory or calling Reset does not raise it.
        /// </summary>
        public event EventHandler TechnicalIndicatorCategoryChanged;    // fired when the indicator category changes

        private DrawnLabelControl btnBands;
        private DrawnLabelControl btnMovingAveragesLines;
        private DrawnLabelControl btnHistoricalLiquidity;
        private DrawnLabelControl btnVolumeProfile;
        /// <summary>
        /// Becomes true once the first paint has run PrepareItems; after that the button positions
        /// stay as first measured, even if the control is later resized.
        /// </summary>
        private bool isDesignChanged;
        /// <summary>
        /// Backing value for SelectedCategory; All means no button is highlighted.
        /// </summary>
        private ChartTechnicalIndicatorCategory selectedCategory;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Properties
        /// <summary>
        /// The setter toggles: assigning the current value clears the selection to All. For
        /// example, with Bands selected, assigning Bands gives All and assigning VolumeProfile
        /// gives VolumeProfile.
        /// </summary>
        public ChartTechnicalIndicatorCategory SelectedCategory
        {
            get { return selectedCategory; }
            set
            {
                // Clears every button's highlight and hover flag first, so at most one button
                // keeps the selected color after this setter.
                ResetButtons();

                // Assigning All always ends at All: either it equals the current value and the
                // toggle branch runs, or no switch case matches and it is stored below.
                if (selectedCategory == value)
                    selectedCategory = ChartTechnicalIndicatorCategory.All;
                else
                {
                    switch (value)
                    {
                        case ChartTechnicalIndicatorCategory.Bands:
                            // The selected color goes into both IdleBackColor1 and
                            // HoverBackColor2, so the chosen button keeps a highlight color in
                            // idle and hover drawing.
                            btnBands.IdleBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                            btnBands.HoverBackColor2 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                            break;
                        case ChartTechnicalIndicatorCategory.MovingAverages:
                            btnMovingAveragesLines.IdleBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                            btnMovingAveragesLines.HoverBackColor2 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                            break;
                        case ChartTechnicalIndicatorCategory.HistoricalLiquidity:
                            btnHistoricalLiquidity.IdleBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                            btnHistoricalLiquidity.HoverBackColor2 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                            break;
                        case ChartTechnicalIndicatorCategory.VolumeProfile:
                            btnVolumeProfile.IdleBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                            btnVolumeProfile.HoverBackColor2 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                            break;
                    }

                    selectedCategory = value;
                }

                // Requests a repaint so the new colors are drawn on the next Paint.
                Invalidate();
            }
        }
        #endregion

        #region CTor
        /// <summary>
        /// InitDesign has to run before SelectedCategory is assigned at the end, because the setter
        /// calls ResetButtons, which reads the buttons and would throw NullReferenceException if
        /// they were still null.
        /// </summary>
        public TechnicalIndicatorCategoriesControl()
        {
            bw.ajz.adtl();
            BackColor = Color.Transparent;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitializeComponent();


            InitDesign();

            Paint += SelectTechnicalIndicatorCategoryControl_Paint;
            MouseClick += SelectTechnicalIndicatorCategoryControl_MouseClick;
            MouseMove += SelectTechnicalIndicatorCategoryControl_MouseMove;
            MouseLeave += SelectTechnicalIndicatorCategoryControl_MouseLeave;
            // Starts with no category selected; given the setter's rules this ends at All whatever
            // the field's default value is.
            SelectedCategory = ChartTechnicalIndicatorCategory.All;
        }

        /// <summary>
        /// Builds the four buttons with the same styling from ObtaRia.Main.CurrentTheme. Font, fore
        /// colors and padding are read only here, while ResetButtons and the selection code read
        /// the theme's back colors again each time they run.
        /// </summary>
        private void InitDesign()
        {
            btnBands = new DrawnLabelControl();
            btnBands.Alignment = StringAlignment.Center;
            btnBands.LineAlignment = StringAlignment.Center;
            btnBands.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            btnBands.IdleBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            btnBands.HoverBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            btnBands.IdleForeColor = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_ForeColor;
            btnBands.HoverForeColor = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_ForeColor;
            btnBands.RoundedRect = true;
            btnBands.Padding = new Padding(5, 3, 5, 3);
            // The caption comes from TcTextTranslation.ArabizingFormText; each of the other three
            // buttons uses the same call with its own arguments.
            btnBands.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1415024523 ^ 1415018269), 5);

            btnMovingAveragesLines = new DrawnLabelControl();
            btnMovingAveragesLines.Alignment = StringAlignment.Center;
            btnMovingAveragesLines.LineAlignment = StringAlignment.Center;
            btnMovingAveragesLines.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            btnMovingAveragesLines.IdleBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            btnMovingAveragesLines.HoverBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            btnMovingAveragesLines.IdleForeColor = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_ForeColor;
            btnMovingAveragesLines.HoverForeColor = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_ForeColor;
            btnMovingAveragesLines.RoundedRect = true;
            btnMovingAveragesLines.Padding = new Padding(5, 3, 5, 3);
            btnMovingAveragesLines.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994548617), 6);

            btnHistoricalLiquidity = new DrawnLabelControl();
            btnHistoricalLiquidity.Alignment = StringAlignment.Center;
            btnHistoricalLiquidity.LineAlignment = StringAlignment.Center;
            btnHistoricalLiquidity.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            btnHistoricalLiquidity.IdleBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            btnHistoricalLiquidity.HoverBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            btnHistoricalLiquidity.IdleForeColor = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_ForeColor;
            btnHistoricalLiquidity.HoverForeColor = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_ForeColor;
            btnHistoricalLiquidity.RoundedRect = true;
            btnHistoricalLiquidity.Padding = new Padding(5, 3, 5, 3);
            btnHistoricalLiquidity.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682724875), 7);

            btnVolumeProfile = new DrawnLabelControl();
            btnVolumeProfile.Alignment = StringAlignment.Center;
            btnVolumeProfile.LineAlignment = StringAlignment.Center;
            btnVolumeProfile.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            btnVolumeProfile.IdleBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            btnVolumeProfile.HoverBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            btnVolumeProfile.IdleForeColor = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_ForeColor;
            btnVolumeProfile.HoverForeColor = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_ForeColor;
            btnVolumeProfile.RoundedRect = true;
            btnVolumeProfile.Padding = new Padding(5, 3, 5, 3);
            btnVolumeProfile.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373604369), 8);
        }
        #endregion

        #region Drawing methods
        /// <summary>
        /// Lays out the buttons on the first paint only, then draws all four on every paint. Any
        /// exception is logged through ServerLogger and not rethrown, so a failed draw leaves the
        /// control blank instead of ending the paint event with an error.
        /// </summary>
        private void SelectTechnicalIndicatorCategoryControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (!isDesignChanged)
                {
                    // Layout needs a Graphics to measure text, which is why it happens here and
                    // not in the constructor.
                    PrepareItems(e.Graphics);
                    isDesignChanged = true;
                }

                btnBands.Draw(e.Graphics);
                btnMovingAveragesLines.Draw(e.Graphics);
                btnHistoricalLiquidity.Draw(e.Graphics);
                btnVolumeProfile.Draw(e.Graphics);
            }
            catch (Exception exc)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Each button is prepared twice: once at the origin so its Rect gives the measured size,
        /// then again at its final point. The buttons run left to right from x = 20 with 10 pixels
        /// between them, all on the top edge of the bands button.
        /// </summary>
        private void PrepareItems(Graphics g)
        {
            // Prepare the bands button and measure its size (reading the Rect property)
            btnBands.Prepare(g, ClientRectangle, new Point(0, 0), Width);

            // Move the control to its location with the measured width
            int leftMargin = 0;
            // Fixed left inset of 20 pixels for the first button.
            leftMargin = 20;

            int topMargin = 0;
            // Vertical center of the control, used to center the bands button. For example, with
            // Height 30 and a bands button 20 high, the top is 15 - 20 / 2 = 5.
            topMargin = Height / 2;

            Point ptBands = new Point(leftMargin, topMargin - btnBands.Rect.Height / 2);
            btnBands.Prepare(g, ClientRectangle, ptBands, Width);

            // Prepare the moving averages button and measure its size (reading the Rect property)
            btnMovingAveragesLines.Prepare(g, ClientRectangle, new Point(0, 0), Width);

            // Move the control to its location with the measured width
            Point ptMovingAverages = new Point(ptBands.X + btnBands.Rect.Width + 10, btnBands.Rect.Top);
            // Each next x is the previous x plus the previous width plus 10. For example, bands at
            // x 20 with width 60 puts moving averages at 20 + 60 + 10 = 90.
            btnMovingAveragesLines.Prepare(g, ClientRectangle, ptMovingAverages, Width);

            // Prepare the historical liquidity button and measure its size (reading the Rect property)
            btnHistoricalLiquidity.Prepare(g, ClientRectangle, new Point(0, 0), Width);

            // Move the control to its location with the measured width
            Point ptHistocialLiquidity = new Point(ptMovingAverages.X + btnMovingAveragesLines.Rect.Width + 10, btnBands.Rect.Top);
            // Uses btnBands.Rect.Top rather than centering this button on its own, so every button
            // shares the first button's top edge.
            btnHistoricalLiquidity.Prepare(g, ClientRectangle, ptHistocialLiquidity, Width);

            // Prepare the volume profile button and measure its size (reading the Rect property)
            btnVolumeProfile.Prepare(g, ClientRectangle, new Point(0, 0), Width);

            // Move the control to its location with the measured width
            Point ptVolumeProfile = new Point(ptHistocialLiquidity.X + btnHistoricalLiquidity.Rect.Width + 10, btnBands.Rect.Top);
            btnVolumeProfile.Prepare(g, ClientRectangle, ptVolumeProfile, Width);
        }
        #endregion

        #region Events
        /// <summary>
        /// Clears the hover flag of every button except the selected one, and restores the default
        /// cursor when the pointer leaves the control.
        /// </summary>
        private void SelectTechnicalIndicatorCategoryControl_MouseLeave(object sender, EventArgs e)
        {
            if (SelectedCategory != ChartTechnicalIndicatorCategory.Bands)
                btnBands.IsMouseHover = false;
            if (SelectedCategory != ChartTechnicalIndicatorCategory.MovingAverages)
                btnMovingAveragesLines.IsMouseHover = false;
            if (SelectedCategory != ChartTechnicalIndicatorCategory.HistoricalLiquidity)
                btnHistoricalLiquidity.IsMouseHover = false;
            if (SelectedCategory != ChartTechnicalIndicatorCategory.VolumeProfile)
                btnVolumeProfile.IsMouseHover = false;

            // Compares before assigning, so the cursor is set only when it actually differs.
            if (Cursor != Cursors.Default)
                Cursor = Cursors.Default;
        }

        /// <summary>
        /// For each button that is not selected, flips its hover flag when the pointer crosses its
        /// Rect and calls Invalidate only at that crossing, so moving within one button does not
        /// repaint on every event. The selected button is skipped, so its hover flag is not changed
        /// here.
        /// </summary>
        private void SelectTechnicalIndicatorCategoryControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (SelectedCategory != ChartTechnicalIndicatorCategory.Bands)
            {
                if (!btnBands.IsMouseHover)
                {
                    if (btnBands.Rect.Contains(e.Location))
                    {
                        btnBands.IsMouseHover = true;
                        Invalidate();
                    }
                }
                else if (btnBands.IsMouseHover)
                {
                    // Pointer has left a button that was marked as hovered.
                    if (!btnBands.Rect.Contains(e.Location))
                    {
                        btnBands.IsMouseHover = false;
                        Invalidate();
                    }
                }
            }

            if (SelectedCategory != ChartTechnicalIndicatorCategory.MovingAverages)
            {
                if (!btnMovingAveragesLines.IsMouseHover)
                {
                    if (btnMovingAveragesLines.Rect.Contains(e.Location))
                    {
                        btnMovingAveragesLines.IsMouseHover = true;
                        Invalidate();
                    }
                }
                else if (btnMovingAveragesLines.IsMouseHover)
                {
                    if (!btnMovingAveragesLines.Rect.Contains(e.Location))
                    {
                        btnMovingAveragesLines.IsMouseHover = false;
                        Invalidate();
                    }
                }
            }

            if (SelectedCategory != ChartTechnicalIndicatorCategory.HistoricalLiquidity)
            {
                if (!btnHistoricalLiquidity.IsMouseHover)
                {
                    if (btnHistoricalLiquidity.Rect.Contains(e.Location))
                    {
                        btnHistoricalLiquidity.IsMouseHover = true;
                        Invalidate();
                    }
                }
                else if (btnHistoricalLiquidity.IsMouseHover)
                {
                    if (!btnHistoricalLiquidity.Rect.Contains(e.Location))
                    {
                        btnHistoricalLiquidity.IsMouseHover = false;
                        Invalidate();
                    }
                }
            }

            if (SelectedCategory != ChartTechnicalIndicatorCategory.VolumeProfile)
            {
                if (!btnVolumeProfile.IsMouseHover)
                {
                    if (btnVolumeProfile.Rect.Contains(e.Location))
                    {
                        btnVolumeProfile.IsMouseHover = true;
                        Invalidate();
                    }
                }
                else if (btnVolumeProfile.IsMouseHover)
                {
                    if (!btnVolumeProfile.Rect.Contains(e.Location))
                    {
                        btnVolumeProfile.IsMouseHover = false;
                        Invalidate();
                    }
                }
            }

            // The selected button's flag was cleared by ResetButtons when it was selected and is
            // skipped above, so resting on only the selected button leaves the default cursor.
            if (btnBands.IsMouseHover || btnMovingAveragesLines.IsMouseHover || btnHistoricalLiquidity.IsMouseHover || btnVolumeProfile.IsMouseHover)
            {
                Cursor = Cursors.Hand;
            }
            else
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The buttons are tested in layout order and only the first Rect that contains the click
        /// is handled; a click that misses every button changes nothing and raises no event.
        /// </summary>
        private void SelectTechnicalIndicatorCategoryControl_MouseClick(object sender, MouseEventArgs e)
        {
            // Bands
            if (btnBands.Rect.Contains(e.Location))
            {
                // Clears all highlights and hover flags before the new state is applied.
                ResetButtons();
                if (SelectedCategory == ChartTechnicalIndicatorCategory.Bands)
                {
                    // Clicking the selected button again clears the selection.
                    SelectedCategory = ChartTechnicalIndicatorCategory.All;
                }
                else
                {
                    // The setter below calls ResetButtons again and then applies these same
                    // colors, so the highlight is still there after the assignment.
                    btnBands.IdleBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                    btnBands.HoverBackColor2 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                    SelectedCategory = ChartTechnicalIndicatorCategory.Bands;
                }
                Invalidate();
                // Raised after Invalidate, whether the click selected this button or cleared it.
                FireSelectedCategoryChanged();
            }
            // Moving avereages lines
            else if (btnMovingAveragesLines.Rect.Contains(e.Location))
            {
                ResetButtons();
                if (SelectedCategory == ChartTechnicalIndicatorCategory.MovingAverages)
                {
                    SelectedCategory = ChartTechnicalIndicatorCategory.All;
                }
                else
                {
                    btnMovingAveragesLines.IdleBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                    btnMovingAveragesLines.HoverBackColor2 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                    SelectedCategory = ChartTechnicalIndicatorCategory.MovingAverages;
                }
                Invalidate();
                FireSelectedCategoryChanged();
            }
            // Histroical liquidity
            else if (btnHistoricalLiquidity.Rect.Contains(e.Location))
            {
                ResetButtons();
                if (SelectedCategory == ChartTechnicalIndicatorCategory.HistoricalLiquidity)
                {
                    SelectedCategory = ChartTechnicalIndicatorCategory.All;
                }
                else
                {
                    btnHistoricalLiquidity.IdleBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                    btnHistoricalLiquidity.HoverBackColor2 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                    SelectedCategory = ChartTechnicalIndicatorCategory.HistoricalLiquidity;
                }
                Invalidate();
                FireSelectedCategoryChanged();
            }
            // Volume profile
            else if (btnVolumeProfile.Rect.Contains(e.Location))
            {
                ResetButtons();
                if (SelectedCategory == ChartTechnicalIndicatorCategory.VolumeProfile)
                {
                    SelectedCategory = ChartTechnicalIndicatorCategory.All;
                }
                else
                {
                    btnVolumeProfile.IdleBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                    btnVolumeProfile.HoverBackColor2 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_SelectedBackColor;
                    SelectedCategory = ChartTechnicalIndicatorCategory.VolumeProfile;
                }
                Invalidate();
                FireSelectedCategoryChanged();
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Always leaves the selection at All, because the setter maps All to All in both of its
        /// branches. It does not raise TechnicalIndicatorCategoryChanged.
        /// </summary>
        public void Reset()
        {
            SelectedCategory = ChartTechnicalIndicatorCategory.All;
            ResetButtons();
            Invalidate();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Gives every button the theme's current idle and hover back colors and clears its hover
        /// flag, which removes any highlight. Both the setter and the click handler call this
        /// before they highlight a button.
        /// </summary>
        private void ResetButtons()
        {
            // Bands
            btnBands.IdleBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            btnBands.HoverBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            btnBands.IsMouseHover = false;

            // Moving averages lines
            btnMovingAveragesLines.IdleBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            btnMovingAveragesLines.HoverBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            btnMovingAveragesLines.IsMouseHover = false;

            // Historical liquidity
            btnHistoricalLiquidity.IdleBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            btnHistoricalLiquidity.HoverBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            btnHistoricalLiquidity.IsMouseHover = false;

            // Volume profile
            btnVolumeProfile.IdleBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            btnVolumeProfile.HoverBackColor1 = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            btnVolumeProfile.IsMouseHover = false;
        }

        /// <summary>
        /// The null check makes raising the event do nothing when no handler is subscribed.
        /// </summary>
        private void FireSelectedCategoryChanged()
        {
            if (TechnicalIndicatorCategoryChanged != null)
                TechnicalIndicatorCategoryChanged(this, EventArgs.Empty);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base class release
        /// the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion
    }
}
