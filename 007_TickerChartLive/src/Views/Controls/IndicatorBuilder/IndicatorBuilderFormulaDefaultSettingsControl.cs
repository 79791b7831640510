/*
 * Builds a panel for an indicator formula with two labelled combo boxes and a colour-and-style
 * panel. The first combo picks the drawing area by index. The second lists the output series
 * passed in after a parse, each wrapped in a tree node whose Tag holds its equation. Style values
 * are handed straight to the hosted colour-and-style control. Emptying the series list disables
 * the style panel, and nothing here enables it again.
 */
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.TreeView;
using TickerChartInd.FormulaCreator;

namespace TickerChartLive.Views.Controls.IndicatorBuilder
{
    /// <summary>
    /// The indicator builder's default settings for a formula: where it is drawn (separate or main
    /// area), the output series found by the last parse, and the colour and style of the series picked.
    /// </summary>
    public class IndicatorBuilderFormulaDefaultSettingsControl : UserControl
    {
        /// <summary>
        /// These are positions in CmboDisplayType and must match the order in which InitDesigner
        /// adds the items.
        /// </summary>
        private const int SeparateAreaIndex = 0;
        private const int MainAreaIndex = 1;

        private Label lblDisplayType;
        private Label lblExtractedFormulas;
        public CustomComboBox CmboDisplayType;
        public CustomComboBox cmboExtractedFormulas;
        public Panel ColorStyleSettingsPanel;
        public IndicatorBuilderFormulaColorAndStyleControl _ctrlIndicatorBuilderFormulaStripColorSettingsControl;

        /// <summary>
        /// ResetState has to run after InitDesigner, because it sets indices on the combo boxes
        /// that InitDesigner creates and fills.
        /// </summary>
        public IndicatorBuilderFormulaDefaultSettingsControl()
        {
            InitDesigner();
            ResetState();
        }

        private void InitDesigner()
        {
            lblDisplayType = new Label();
            lblExtractedFormulas = new Label();
            CmboDisplayType = new CustomComboBox(null);
            cmboExtractedFormulas = new CustomComboBox(null);
            ColorStyleSettingsPanel = new Panel();
            _ctrlIndicatorBuilderFormulaStripColorSettingsControl = new IndicatorBuilderFormulaColorAndStyleControl();

            SuspendLayout();
            // One font from the current theme is shared by both labels.
            Font font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;

            lblDisplayType.Font = font;
            lblDisplayType.Text = "Display";
            lblDisplayType.Location = new Point(3, 8);
            lblDisplayType.Size = new Size(90, 20);
            // Each combo sits 5 pixels right of its label, and each label sits 3 pixels lower than
            // its combo to line up the text. For example, the display combo spans y 5 to 29, so
            // the series label goes to y 40 and its combo to y 37.
            CmboDisplayType.Location = new Point(lblDisplayType.Right + 5, 5);
            CmboDisplayType.Size = new Size(160, 24);
            // Index order matters: the dialog reads index 1 as "on the main area".
            CmboDisplayType.Items.Add("Separate Area");
            CmboDisplayType.Items.Add("Main Area");

            lblExtractedFormulas.Font = font;
            lblExtractedFormulas.Text = "Series";
            lblExtractedFormulas.Location = new Point(3, CmboDisplayType.Bottom + 11);
            lblExtractedFormulas.Size = new Size(90, 20);
            cmboExtractedFormulas.Location = new Point(lblExtractedFormulas.Right + 5, CmboDisplayType.Bottom + 8);
            cmboExtractedFormulas.Size = new Size(160, 24);

            // The panel starts 8 pixels under the series combo, at 37 + 24 + 8 = 69. It takes the
            // control's width at build time, and the right anchor then stretches it with the
            // control.
            ColorStyleSettingsPanel.Location = new Point(0, cmboExtractedFormulas.Bottom + 8);
            ColorStyleSettingsPanel.Size = new Size(Width, 40);
            ColorStyleSettingsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _ctrlIndicatorBuilderFormulaStripColorSettingsControl.Location = new Point(3, 3);
            _ctrlIndicatorBuilderFormulaStripColorSettingsControl.Size = new Size(420, 34);
            ColorStyleSettingsPanel.Controls.Add(_ctrlIndicatorBuilderFormulaStripColorSettingsControl);

            Controls.Add(lblDisplayType);
            Controls.Add(CmboDisplayType);
            Controls.Add(lblExtractedFormulas);
            Controls.Add(cmboExtractedFormulas);
            Controls.Add(ColorStyleSettingsPanel);
            ResumeLayout(false);
        }

        /// <summary>Lists the printed series of the parse; picking the first loads its style.</summary>
        public void CreateColorStyleTab(ZenraNixEquation[] printedFormulas)
        {
            // Clearing first makes each parse replace the list instead of adding to it; the entry
            // text is the equation's variable name.
            cmboExtractedFormulas.Items.Clear();
            foreach (ZenraNixEquation equation in printedFormulas)
            {
                CustomTreeNode node = new CustomTreeNode();
                node.Text = equation.VarName;
                node.Tag = equation;
                cmboExtractedFormulas.Items.Add(node);
            }

            // An empty array leaves the list empty and sets no selection here.
            if (cmboExtractedFormulas.Items.Count > 0)
                cmboExtractedFormulas.SelectedIndex = 0;
        }

        public void LoadFormulaParam(EquationPropertiesHolder equationProperties)
        {
            _ctrlIndicatorBuilderFormulaStripColorSettingsControl.LoadFormulaParam(equationProperties);
        }

        public void SetSelectedFormula(bool isOnMainArea)
        {
            // true maps to index 1 and false to index 0.
            CmboDisplayType.SelectedIndex = isOnMainArea ? MainAreaIndex : SeparateAreaIndex;
        }

        public void EmptyExtractedFormulas()
        {
            cmboExtractedFormulas.Items.Clear();
            cmboExtractedFormulas.SelectedIndex = -1;
            // With no series to style, the colour and style settings are switched off.
            ColorStyleSettingsPanel.Enabled = false;
        }

        public void ResetState()
        {
            // Resetting clears the series and returns to the separate area, the same state the
            // constructor leaves.
            EmptyExtractedFormulas();
            CmboDisplayType.SelectedIndex = SeparateAreaIndex;
        }
    }
}
