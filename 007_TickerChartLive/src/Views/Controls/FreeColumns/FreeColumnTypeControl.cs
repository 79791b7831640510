/*
 * Builds a one-row picker from three child controls: a translated caption label, a combo box
 * holding two translated data-type choices, and a help icon that shows a tooltip while the mouse
 * is over it. The constructor sets the control size, creates and places the children left to
 * right, mirrors them when the Arabic flag is set, and then fills the combo. Size changes on the
 * label or the combo reposition the children so the gaps stay fixed as text widths change. Which
 * tooltip text appears depends on whether the first combo item is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.ToolTips;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.FreeColumns
{
    public class FreeColumnTypeControl : UserControl
    {
        #region Fields
        /// <summary>
        /// Pixel gap between the label's right edge and the combo's left edge; it is set once by
        /// the constructor and used on every reposition.
        /// </summary>
        private int paddingBetweenComboBoxAndLabel;
        #endregion

        #region Designer Fields
        private CustomLabel lblFreeColumnType;
        internal CustomComboBox comboFreeColumnDataType;
        private PictureBox picFreeColumnType;
        private System.ComponentModel.IContainer components;
        #endregion

        #region CTor
        public FreeColumnTypeControl(int paddingBetweenComboBoxAndLabel = 25)
        {
            bw.ajz.adtl();
            this.paddingBetweenComboBoxAndLabel = paddingBetweenComboBoxAndLabel;

            // InitializeComponent must run first because it sets the 270 by 25 size that
            // UpdateLayout uses as the width to mirror against.
            InitializeComponent();
            InitDesigner();

            UpdateLayout();

            FillFreeColumnDataTypes();
        }

        private void InitDesigner()
        {
            // Init user controls
            lblFreeColumnType = new CustomLabel();
            comboFreeColumnDataType = new CustomComboBox(null);
            picFreeColumnType = new PictureBox();

            SuspendLayout();

            // 
            // lblFreeColumnType
            // 
            lblFreeColumnType.BackColor = Color.Transparent;
            lblFreeColumnType.Location = new Point(0, 2);
            lblFreeColumnType.AutoSize = true;
            lblFreeColumnType.NonResizableFont = true;
            lblFreeColumnType.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lblFreeColumnType.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-553394129 ^ -553445141), 2);
            lblFreeColumnType.TabStop = true;
            lblFreeColumnType.SizeChanged += LblFreeColumnType_SizeChanged;

            // 
            // comboFreeColumnDataType
            // 
            comboFreeColumnDataType.BackColor = Color.Transparent;
            // The label is configured first because the combo's position is taken from the label's
            // right edge; it sits 2 pixels higher than the label.
            comboFreeColumnDataType.Location = new Point(lblFreeColumnType.Right + paddingBetweenComboBoxAndLabel, lblFreeColumnType.Top - 2);
            comboFreeColumnDataType.Size = new Size(100, 23);
            comboFreeColumnDataType.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            comboFreeColumnDataType.NonResizableFont = true;
            comboFreeColumnDataType.SizeChanged += ComboFreeColumnDataType_SizeChanged;

            // 
            // picFreeColumnType
            // 
            picFreeColumnType.BackColor = Color.Transparent;
            picFreeColumnType.CausesValidation = false;
            picFreeColumnType.SizeMode = PictureBoxSizeMode.Normal;
            picFreeColumnType.ForeColor = SystemColors.ActiveCaptionText;
            picFreeColumnType.BorderStyle = BorderStyle.None;
            picFreeColumnType.TabStop = false;
            picFreeColumnType.Image = ObtaRia.Main.CurrentTheme.Help_Media_Icon;
            // The icon is sized to its image so that its Right and Bottom match what is drawn,
            // which the tooltip position relies on.
            picFreeColumnType.Size = picFreeColumnType.Image.Size;
            picFreeColumnType.Location = new Point(comboFreeColumnDataType.Right + 5, comboFreeColumnDataType.Top);
            picFreeColumnType.MouseMove += PicFreeColumnType_MouseMove;
            picFreeColumnType.MouseLeave += PicFreeColumnType_MouseLeave;

            this.Controls.Add(lblFreeColumnType);
            this.Controls.Add(comboFreeColumnDataType);
            this.Controls.Add(picFreeColumnType);
            ResumeLayout(false);
        }

        private void UpdateLayout()
        {
            // Left-to-right layouts keep the positions InitDesigner or UpdateControlsLocation gave
            // them.
            if (!Common.GlobalFlags.IsArabic)
                return;

            RightToLeft = RightToLeft.Yes;

            foreach (Control control in Controls)
            {
                // Reflects each child about the control's width: with Width 270, a child at X 0
                // that is 60 wide moves to X 210.
                control.Location = new Point(Width - control.Location.X - control.Width, control.Location.Y);
            }
        }

        private void FillFreeColumnDataTypes()
        {
            comboFreeColumnDataType.Items.Add(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1549677808 ^ -1549716524), 5));
            comboFreeColumnDataType.Items.Add(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(138115654 ^ 138117762), 6));
            // Index 0 is the choice that selects the second tooltip text in
            // PicFreeColumnType_MouseMove.
            comboFreeColumnDataType.SelectedIndexWithoutEvetns = 0;
        }
        #endregion

        #region Events
        private void PicFreeColumnType_MouseMove(object sender, MouseEventArgs e)
        {
            // Change the icon
            picFreeColumnType.Image = ObtaRia.Main.CurrentTheme.Help_Highlighted_Media_Icon;

            // Show tool tip
            CustomTextToolTip toolTip = CustomTextToolTip.Instance;
            // With two items, index 1 gets the first text and index 0 gets the second.
            toolTip.ToolTipText = comboFreeColumnDataType.SelectedIndex != 0 ? TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(766298353 ^ 766259665), 68) : TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 979070607), 67);
            // Centers the tooltip under the icon, 5 pixels below it: with an icon at Left 180 and
            // 16 wide and a tooltip 100 wide, X is 180 + 8 - 50 = 138.
            ToolTipService.Instance.Show(toolTip, this, PointToScreen(new Point(picFreeColumnType.Left + picFreeColumnType.Width / 2 - (CustomTextToolTip.Instance).Width / 2, picFreeColumnType.Bottom + 5)));
        }

        private void PicFreeColumnType_MouseLeave(object sender, EventArgs e)
        {
            // Change icon
            picFreeColumnType.Image = ObtaRia.Main.CurrentTheme.Help_Media_Icon;

            // Hide tool tip
            ToolTipService.Instance.Hide(ToolTipType.TextToolTip);
        }

        private void ComboFreeColumnDataType_SizeChanged(object sender, EventArgs e)
        {
            UpdateControlsLocation();
            // UpdateControlsLocation lays the children out left to right, so mirroring is applied
            // again afterwards.
            UpdateLayout();
        }

        private void LblFreeColumnType_SizeChanged(object sender, System.EventArgs e)
        {
            UpdateControlsLocation();
        }
        #endregion

        #region Design methods
        /// <summary>
        /// Example: a label whose Right is 50 with the default padding of 25 puts the combo at 75;
        /// a 100-wide combo then puts the icon at 180.
        /// </summary>
        private void UpdateControlsLocation()
        {
            lblFreeColumnType.Left = 0;
            comboFreeColumnDataType.Left = lblFreeColumnType.Right + paddingBetweenComboBoxAndLabel;
            picFreeColumnType.Left = comboFreeColumnDataType.Right + 5;
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not when called with
            // disposing false.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(270, 25);
        }
        #endregion
    }
}
