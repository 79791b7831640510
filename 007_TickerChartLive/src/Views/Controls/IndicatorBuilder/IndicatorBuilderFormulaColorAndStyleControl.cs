/*
 * Lays out one row of controls for editing how an indicator formula is drawn: a render-type
 * selector, up and down colour pickers, a line-width bar and a line-style combo, each also exposed
 * through a public property. The constructor builds and places them, mirrors them for Arabic, and
 * then fills the style combo. LoadFormulaParam copies an EquationPropertiesHolder into the
 * controls, turning its dash style and render type into combo indices. UpdateControlsVisibility
 * switches between the Volume layout, which shows only a wider render-type selector with its edit
 * button, and the full layout for every other type. The style items must be added in the same
 * order that LoadFormulaParam's indices assume.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using System.Drawing;
using ChartControl4.GaldaTix.Indicators;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomImagesCombo;
using FenvoVo.Menu.Controls.ImageCombo;
using TickerChartInd.FormulaCreator;
using TickerChartLib;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;

namespace TickerChartLive.Views.Controls.IndicatorBuilder
{
    public class IndicatorBuilderFormulaColorAndStyleControl : UserControl
    {
        internal IndicatorRenderTypesControl renderTypesControl;
        internal ChooseColorIconControl upColorControl;
        internal ChooseColorIconControl downColorControl;
        internal CustomImagesComboBox lineStyleCombo;
        internal LineWidthBar lineWidthBar;
        private IContainer components;

        /// <summary>
        /// These properties return the controls themselves, so callers read and change the live
        /// editors and do not get copies of their values.
        /// </summary>
        public ChooseColorIconControl CmboSeriesColor { get { return upColorControl; } }
        public ChooseColorIconControl CmboSeriesDownColor { get { return downColorControl; } }
        public LineWidthBar CmboSeriesLineWidth { get { return lineWidthBar; } }
        public CustomImagesComboBox CmboSeriesLineStyle { get { return lineStyleCombo; } }
        public IndicatorRenderTypesControl RenderTypeSettings { get { return renderTypesControl; } }

        #region ctor
        public IndicatorBuilderFormulaColorAndStyleControl()
        {
            // FillLineDashStyles comes last because it adds items to the combo that InitDesigner
            // creates.
            InitializeComponent();
            InitDesigner();
            UpdateLayout();
            FillLineDashStyles();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Init Designer
        /// </summary>
        private void InitDesigner()
        {
            renderTypesControl = new IndicatorRenderTypesControl(true);
            upColorControl = new ChooseColorIconControl();
            downColorControl = new ChooseColorIconControl();
            lineWidthBar = new LineWidthBar();
            lineStyleCombo = new CustomImagesComboBox();

            SuspendLayout();

            renderTypesControl.Location = new Point(1, 2);
            // In left-to-right mode the controls sit in a chain: the render selector ends at 87,
            // the up colour runs 92–132, the down colour 137–177, the width bar 178–297 and the
            // style combo 302–387, inside the 560-pixel row.
            renderTypesControl.Size = new Size(86, renderTypesControl.Height);
            upColorControl.Color = Main.CurrentTheme.TickerTape_Change_UpColor;
            upColorControl.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            upColorControl.Size = new Size(40, 30);
            upColorControl.Location = new Point(renderTypesControl.Right + 5, 1);
            upColorControl.Image = Main.CurrentTheme.TickerTape_Change_Up;
            upColorControl.MouseOverImage = null;
            downColorControl.Color = Main.CurrentTheme.TickerTape_Change_DownColor;
            downColorControl.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            downColorControl.Size = new Size(40, 30);
            downColorControl.Location = new Point(upColorControl.Right + 5, 1);
            downColorControl.Image = Main.CurrentTheme.TickerTape_Change_Down;
            downColorControl.MouseOverImage = null;
            lineWidthBar.LineSize = 1;
            lineWidthBar.Size = new Size(119, 28);
            lineWidthBar.Location = new Point(downColorControl.Right + 1, 3);
            // Setting the minimum and maximum to the same size keeps the width bar at 119 by 28.
            lineWidthBar.MaximumSize = new Size(119, 28);
            lineWidthBar.MinimumSize = new Size(119, 28);
            lineWidthBar.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            lineStyleCombo.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            lineStyleCombo.Size = new Size(85, 21);
            lineStyleCombo.Location = new Point(lineWidthBar.Right + 5, 7);
            // The combo starts with no selection, so nothing shows until LoadFormulaParam picks an
            // index.
            lineStyleCombo.SelectedIndex = -1;
            lineStyleCombo.SelectedItem = null;

            Controls.Add(renderTypesControl);
            Controls.Add(upColorControl);
            Controls.Add(downColorControl);
            Controls.Add(lineWidthBar);
            Controls.Add(lineStyleCombo);

            ResumeLayout(false);
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;
            RightToLeft = RightToLeft.Yes;
            // Unlike a change to RightToLeft alone, this also moves all five controls to mirrored
            // positions.
            ControlMirroringUtils.MirrorControls(new Control[] { upColorControl, downColorControl, lineWidthBar, lineStyleCombo, renderTypesControl }, true, false);
        }

        /// <summary>
        /// Indices 0–4 follow this order: Solid, Dashed, Dotted, DashDot, DashDotDot.
        /// LoadFormulaParam relies on it when it maps a DashStyle to an index.
        /// </summary>
        private void FillLineDashStyles()
        {
            lineStyleCombo.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleSolid));
            lineStyleCombo.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashed));
            lineStyleCombo.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDoted));
            lineStyleCombo.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDot));
            lineStyleCombo.AddItem(new ImagedComboItem(Main.CurrentTheme.Chart_InChart_Toolbar_LineStyleDashedDotDot));
        }

        #endregion

        #region Public Methods

        public void LoadFormulaParam(EquationPropertiesHolder equationProperties)
        {
            // Every editor is hidden first; UpdateControlsVisibility below shows the ones that
            // suit the render type.
            renderTypesControl.btnEdit.Visible = false;
            upColorControl.Visible = false;
            downColorControl.Visible = false;
            lineStyleCombo.Visible = false;
            lineWidthBar.Visible = false;

            downColorControl.Color = equationProperties.FormulaDownColor;
            upColorControl.Color = equationProperties.FormulaUpColor;
            lineWidthBar.LineSize = equationProperties.LineWidth;

            // A dash style not listed here, such as Custom, leaves the combo's current selection
            // in place.
            switch (equationProperties.DashStyle)
            {
                case DashStyle.Solid:
                    lineStyleCombo.SelectedIndex = 0;
                    break;
                case DashStyle.Dash:
                    lineStyleCombo.SelectedIndex = 1;
                    break;
                case DashStyle.Dot:
                    lineStyleCombo.SelectedIndex = 2;
                    break;
                case DashStyle.DashDot:
                    lineStyleCombo.SelectedIndex = 3;
                    break;
                case DashStyle.DashDotDot:
                    lineStyleCombo.SelectedIndex = 4;
                    break;
            }

            FormulaRenderType formulaRenderType = equationProperties.RenderType;
            UpdateControlsVisibility(formulaRenderType);
            switch (formulaRenderType)
            {
                // Line and Area both use combo indices 0 and 1, and the Dot setting chooses
                // between them: DottedLine gives 1, anything else gives 0.
                case FormulaRenderType.Line:
                case FormulaRenderType.Area:
                    if (equationProperties.Dot == FormulaDot.DottedLine)
                        renderTypesControl.cmboRenderTypes.SelectedIndex = 1;
                    else
                        renderTypesControl.cmboRenderTypes.SelectedIndex = 0;
                    break;
                case FormulaRenderType.Dots:
                    renderTypesControl.cmboRenderTypes.SelectedIndex = 2;
                    break;
                case FormulaRenderType.Histogram:
                    renderTypesControl.cmboRenderTypes.SelectedIndex = 3;
                    break;
                case FormulaRenderType.HistogramTwoColors:
                    renderTypesControl.cmboRenderTypes.SelectedIndex = 4;
                    break;
                // A render type not listed in this switch leaves cmboRenderTypes as it was.
                case FormulaRenderType.Volume:
                    renderTypesControl.cmboRenderTypes.SelectedIndex = 5;
                    break;
            }
        }

        public void UpdateControlsVisibility(FormulaRenderType render)
        {
            try
            {
                // The location is reset on every call, so each call starts from the same
                // left-to-right spot before any Arabic mirroring.
                renderTypesControl.Location = new Point(1, 2);

                if (render.Equals(FormulaRenderType.Volume))
                {
                    renderTypesControl.btnEdit.Visible = true;
                    // Volume widens the selector from 86 to 151 pixels to make room for the edit
                    // button, and hides the colour and line editors.
                    renderTypesControl.Size = new Size(151, renderTypesControl.Height);
                    upColorControl.Visible = false;
                    downColorControl.Visible = false;
                    lineStyleCombo.Visible = false;
                    lineWidthBar.Visible = false;
                }
                else
                {
                    renderTypesControl.btnEdit.Visible = false;
                    renderTypesControl.Size = new Size(86, renderTypesControl.Height);
                    upColorControl.Visible = true;
                    downColorControl.Visible = true;
                    lineStyleCombo.Visible = true;
                    lineWidthBar.Visible = true;
                }

                // The early return still runs the finally block, so Refresh happens in both
                // languages.
                if (!GlobalFlags.IsArabic) return;
                ControlMirroringUtils.MirrorControls(new Control[] { renderTypesControl }, true, false);
            }
            finally
            {
                // Placed in finally so the row is repainted even if resizing or mirroring throws.
                Refresh();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(560, 32);
        }
    }
}
