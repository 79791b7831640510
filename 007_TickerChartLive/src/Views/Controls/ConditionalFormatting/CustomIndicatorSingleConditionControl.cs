/*
 * A WinForms row control that edits one conditional-formatting rule for a custom indicator. The
 * rule has a comparison operation, one or two operand text boxes, and a way of applying the
 * format: a background color, text with a fore color and position, or an icon picked from a grid
 * drop-down. The constructor builds the child controls in code, fills the combo boxes, mirrors
 * their positions for Arabic, and then creates the icon grid and stores it in the icon panel's
 * Tag. SetData, GetData and the panel's paint and click handlers all cast that Tag back to the
 * grid. The delete button raises DeleteConditionRequested so the owner can remove the row.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ChartControl4.TechnicalDrawings;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.Menu.FlatMenu;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.TechnicalDrawing;
using ObtaRia;

namespace TickerChartLive.Views.Controls.ConditionalFormatting
{
    public class CustomIndicatorSingleConditionControl : UserControl
    {
        /// <summary>
        /// Raised with this control as the sender and no other arguments when the delete button is
        /// clicked.
        /// </summary>
        public delegate void DeleteConditionRequestedEventHandler(object sender);
        public event DeleteConditionRequestedEventHandler DeleteConditionRequested;

        private CustomLabel lblConditionType;
        private CustomComboBox cmboConditionType;

        private CustomTextBox txtValue1;
        private CustomTextBox txtValue2;

        private PictureBox picConditionEdit;

        private CustomComboBox cmboConditionApplyingWay;
        private CustomTextBox txtTextToUse;
        private ChooseColorIconControl btnBackColorToUse;
        private ChooseColorIconControl btnForeColorToUse;
        private Panel pnlIconsToUse;
        private CustomComboBox cmbConditionApplyingLocation;
        private CustomFlatButton btnDeleteCondition;
        private CustomHorizentalSeparator horizentalSeparator;

        #region Properties

        public Color FormatBackColor
        {
            get { return btnBackColorToUse.Color; }
            set { btnBackColorToUse.Color = value; }
        }
        public Color FormatForeColor
        {
            get { return btnForeColorToUse.Color; }
            set { btnForeColorToUse.Color = value; }
        }

        /// <summary>
        /// Reads or writes the applying-way combo's index, the same index
        /// CmboConditionApplyingWay_SelectedIndexChanged switches on to choose which format
        /// controls are shown.
        /// </summary>
        public int PreComboBoxSelectedIndex
        {
            get { return cmboConditionApplyingWay.SelectedIndex; }
            set { cmboConditionApplyingWay.SelectedIndex = value; }
        }

        #endregion

        #region Life Cycle

        /// <summary>
        /// Order matters: InitializeComponent sets the 690x40 size that InitDesigner and
        /// UpdateLayout read through Width, and UpdateLayout can only mirror controls after they
        /// are added. The grid must be in the panel's Tag before the panel paints or is clicked,
        /// because both handlers cast it.
        /// </summary>
        public CustomIndicatorSingleConditionControl()
        {
            InitializeComponent();

            InitDesigner();

            FillControlsItems();

            UpdateLayout();

            pnlIconsToUse.Tag = CreateGridDropDown();
        }

        private void InitDesigner()
        {
            #region Operations

            SuspendLayout();

            // Controls are chained left to right, each placed at the previous control's Right plus
            // a gap: the label ends at 45, the operation combo spans 50 to 170, the value boxes
            // 175 to 225 and 230 to 280, and the arrow ends at 330.
            lblConditionType = new CustomLabel
            {
                Location = new Point(0, 12),
                NonResizableFont = true,
                Size = new Size(45, 20),
                Text = TcTextTranslation.ArabizingFormText("Operation :", 36)
            };

            cmboConditionType = new CustomComboBox
            {
                BackColor = Color.Transparent,
                Location = new Point(lblConditionType.Right + 5, 10),
                SelectedItem = null,
                Size = new Size(120, 23),
                NonResizableFont = true
            };
            cmboConditionType.ComboBox_SelectedIndexChanged += CmboConditionType_SelectedIndexChanged;

            txtValue1 = new CustomTextBox
            {
                Location = new Point(cmboConditionType.Right + 5, 10),
                Size = new Size(50, 23),
                NonResizableFont = true
            };

            txtValue2 = new CustomTextBox
            {
                Location = new Point(txtValue1.Right + 5, 10),
                Size = new Size(50, 23),
                NonResizableFont = true
            };

            picConditionEdit = new PictureBox
            {
                BackColor = Color.Transparent,
                Size = new Size(45, 20),
                Location = new Point(txtValue2.Right + 5, 12),
                Image = (Image) Main.CurrentTheme.Arrow.Clone()
            };
            #region  Format

            // With the arrow's Right at 330, this combo spans 333 to 433. The format controls
            // below are positioned after it.
            cmboConditionApplyingWay = new CustomComboBox
            {
                BackColor = Color.Transparent,
                Location = new Point(picConditionEdit.Right + 3, 10),
                SelectedItem = null,
                Size = new Size(100, 23),
                NonResizableFont = true
            };

            cmboConditionApplyingWay.ComboBox_SelectedIndexChanged += CmboConditionApplyingWay_SelectedIndexChanged;

            // The back-color button, the text box and the icon panel all start just right of the
            // applying-way combo, at 443, 435 and 443. They can overlap because the applying-way
            // handler shows only one of them at a time.
            btnBackColorToUse = new ChooseColorIconControl
            {
                Location = new Point(cmboConditionApplyingWay.Right + 10, 10),
                Size = new Size(40, 23),
                Color = Main.CurrentTheme.ColorPicker_default_BackColor,
                Image = Main.CurrentTheme.EditFillColor
            };

            txtTextToUse = new CustomTextBox
            {
                Location = new Point(cmboConditionApplyingWay.Right + 2, 10),
                Size = new Size(120, 23)
            };
            txtTextToUse.InnerTextBox.MaxLength = 20;
            txtTextToUse.NonResizableFont = true;

            pnlIconsToUse = new Panel
            {
                Location = new Point(cmboConditionApplyingWay.Right + 10, 10),
            };
            pnlIconsToUse.Click += ShowIconsDropDown;
            pnlIconsToUse.Paint += DrawIconSelectedImageToUse;
            pnlIconsToUse.Size = new Size(50, 23);

            // This starting spot after the text box (435 + 120 + 2 = 557) is replaced by the
            // applying-way handler, which moves the combo next to the text box or the icon panel.
            cmbConditionApplyingLocation = new CustomComboBox
            {
                BackColor = Color.Transparent,
                Location = new Point(txtTextToUse.Right + 2, 10),
                SelectedItem = null,
                Size = new Size(65, 23)
            };
            cmbConditionApplyingLocation.ComboBox_SelectedIndexChanged += CmbConditionApplyingLocation_SelectedIndexChanged;
            cmbConditionApplyingLocation.NonResizableFont = true;

            // Sits after the position combo at 557 + 65 + 2 = 624, and is shown only for the text
            // format.
            btnForeColorToUse = new ChooseColorIconControl
            {
                Location = new Point(cmbConditionApplyingLocation.Right + 2, 10),
                Size = new Size(40, 23),
                Image = Main.CurrentTheme.EditPenColor,
                Color= Main.CurrentTheme.ColorPicker_default_ForeColor
            };

            #endregion


            #region Common
            // At x 670 with width 20, the button's right edge meets the 690-pixel width set in
            // InitializeComponent.
            btnDeleteCondition = new CustomFlatButton
            {
                Location = new Point(670, 10),
                Size = new Size(20, 23),
                NonResizableFont = true,
                Button_Image_Idle = Main.CurrentTheme.Chart_DrawingProperties_Remove_Level_Image,
            };

            // Placed below the row at y 23 + 15 = 38. Width is already 690 here because
            // InitializeComponent ran first.
            horizentalSeparator = new CustomHorizentalSeparator
            {
                Location = new Point(0, cmboConditionType.Size.Height + 15),
                Size = new Size(Width, 2),
                TabIndex = 29,
                BackColor = Color.Black
            };
            btnDeleteCondition.Click += BtnDeleteCondition_Click;
            #endregion

            Controls.Add(lblConditionType);
            Controls.Add(cmboConditionType);

            Controls.Add(txtValue1);
            Controls.Add(txtValue2);

            Controls.Add(picConditionEdit);

            Controls.Add(cmboConditionApplyingWay);

            Controls.Add(btnForeColorToUse);
            Controls.Add(btnBackColorToUse);
            Controls.Add(txtTextToUse);

            Controls.Add(pnlIconsToUse);
            Controls.Add(cmbConditionApplyingLocation);
            Controls.Add(btnDeleteCondition);
            Controls.Add(horizentalSeparator);

            // Resumes layout without forcing an immediate layout pass.
            ResumeLayout(false);
            #endregion
        }

        #endregion

        #region Layout

        /// <summary>
        /// For non-Arabic UI, the arrow is flipped horizontally and the method returns without
        /// moving anything. For Arabic, the arrow keeps its original orientation, RightToLeft is
        /// set, and each child is mirrored as newX = Width - width - x. For example, the operation
        /// combo at 50 with width 120 moves to 690 - 120 - 50 = 520.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                picConditionEdit.Image.RotateFlip(RotateFlipType.RotateNoneFlipX);
                return;
            }
            RightToLeft = RightToLeft.Yes;
            foreach (Control c in Controls)
                c.Location = new Point(Width - c.Width - c.Location.X, c.Location.Y);
        }

        #endregion

        #region Fill Items

        private void FillControlsItems()
        {
            FillConditionType();
            FillConditionApplyingWay();
            FillConditionApplyingLocation();
        }

        /// <summary>
        /// The item order defines the index that SetData and GetData exchange with ConditionType,
        /// so reordering changes the meaning of stored rules. Index 6, "Between", is the one that
        /// shows and validates the second value.
        /// </summary>
        private void FillConditionType()
        {
            cmboConditionType.Items.Add(TcTextTranslation.ArabizingFormText("Equals", 22));
            cmboConditionType.Items.Add(TcTextTranslation.ArabizingFormText("Greater Than", 23));
            cmboConditionType.Items.Add(TcTextTranslation.ArabizingFormText("Greater Than Or Equal", 24));
            cmboConditionType.Items.Add(TcTextTranslation.ArabizingFormText("Is Greater Than",25));
            cmboConditionType.Items.Add(TcTextTranslation.ArabizingFormText("Less Than", 26));
            cmboConditionType.Items.Add(TcTextTranslation.ArabizingFormText("Less Than Or Equal", 27));
            cmboConditionType.Items.Add(TcTextTranslation.ArabizingFormText("Between", 28));
            cmboConditionType.SelectedIndex = 0;
        }

        /// <summary>
        /// Indices 0 to 2 map to the cases in CmboConditionApplyingWay_SelectedIndexChanged and are
        /// stored as FormatApplyWay.
        /// </summary>
        private void FillConditionApplyingWay()
        {
            cmboConditionApplyingWay.Items.Add(TcTextTranslation.ArabizingFormText("Background Color",32));
            cmboConditionApplyingWay.Items.Add(TcTextTranslation.ArabizingFormText("Text", 30));
            cmboConditionApplyingWay.Items.Add(TcTextTranslation.ArabizingFormText("Icon", 31));
            cmboConditionApplyingWay.SelectedIndex = 0;
        }

        /// <summary>
        /// The index is stored as FormatResultPosition and applies to the text and icon formats.
        /// </summary>
        private void FillConditionApplyingLocation()
        {
            cmbConditionApplyingLocation.Items.Add(TcTextTranslation.ArabizingFormText("Before Value",33));
            cmbConditionApplyingLocation.Items.Add(TcTextTranslation.ArabizingFormText("After Value", 34));
            cmbConditionApplyingLocation.SelectedIndex = 0;
        }


        /// <summary>
        /// Builds the icon picker with one cell per name from GridIconsManager.LoadAllNames, laid
        /// out in 10 columns. The resulting grid and its vertical part are placed in a panel inside
        /// a FlatMenuControlHostDropDown, which becomes the grid's ParentDropDown that
        /// ShowIconsDropDown later opens.
        /// </summary>
        private TechnicalDrawingGridDropDownControl CreateGridDropDown()
        {
            //BitmapGrid
            clsGridGroupInfo groupInfo = new clsGridGroupInfo("Icons",Main.CurrentTheme.GridIcons);

            groupInfo.ColumnsCount = 10;
            groupInfo.IconSize = 16;

            groupInfo.IconsBitmap = Main.CurrentTheme.GridIcons;

            DictionaryEntry[] loadAllNames = GridIconsManager.LoadAllNames();
            int colWidth = groupInfo.ColumnWidth;
            for (int i = 0; i < loadAllNames.Length; i++)
            {
                var entry = loadAllNames[i];
                // Row-major placement. For example, i = 23 gives row 2 and column 3, so the cell
                // origin is (3 × colWidth, 2 × colWidth).
                int rowIndex = i / groupInfo.ColumnsCount;
                int columnIndex = i - rowIndex * groupInfo.ColumnsCount;

                int x = colWidth * columnIndex;
                int y = colWidth * rowIndex;

                var drawing = new clsGridDrawingInfo(groupInfo, groupInfo.Name, null, null);
                // Shifts each bound by colWidth / 2 - 8 - 2, using integer division with IconSize
                // 16.
                drawing.Bounds = new RectangleF(x + colWidth / 2 - groupInfo.IconSize / 2 - 2, y + colWidth / 2 - groupInfo.IconSize / 2 - 2, colWidth, colWidth);
                drawing.Row = rowIndex;
                drawing.Col = columnIndex;
                drawing.Name = Common.ConversionUtils.ToString(entry.Key);
                groupInfo.AddDrawing(drawing);
            }



            Control[] ddControls = TechnicalDrawingGridDropDownControl.CreateDropDownGrid(groupInfo, false);

            // CreateDropDownGrid returns several controls, picked out by the GRID_* index
            // constants. This one is the selectable grid itself.
            TechnicalDrawingGridDropDownControl ddgrid = (TechnicalDrawingGridDropDownControl)ddControls[TechnicalDrawingGridDropDownControl.GRID_LOC];

            ddgrid.SelectedIndex = 0;

            TechnicalDrawingGridDropDownControl.ToolStripPanelAlt panel1 = new TechnicalDrawingGridDropDownControl.ToolStripPanelAlt();
            panel1.ClipDrawings = false;
            panel1.Controls.Add(ddControls[TechnicalDrawingGridDropDownControl.GRID_LOC]);
            panel1.Controls.Add(ddControls[TechnicalDrawingGridDropDownControl.GRID_VERTICAL_LOC]);


            FlatMenuControlHostDropDown hostPanel = new FlatMenuControlHostDropDown(null, panel1);
            ddgrid.ParentDropDown = hostPanel;

            ddgrid.ScrollBar = (StandaloneVCustomScrollBar)ddControls[TechnicalDrawingGridDropDownControl.GRID_VERTICAL_SCROLL_LOC];
            ddgrid.OwnerMenuItem = null;

            // When an icon is clicked, the icon panel is repainted so it shows the new selection.
            ddgrid.SvgItemClicked += IconSelected;

            ddgrid.SelectedIndex = 0;

            return ddgrid;
        }

        #endregion

        #region  Data

        /// <summary>
        /// Loads a stored rule by casting its enum values to combo indices, so each value must fall
        /// within that combo's item range. Empty operands are shown as "0". Nothing is validated
        /// here.
        /// </summary>
        public void SetData(CustomIndicatorFormatInfo formatInfo)
        {
            cmboConditionType.SelectedIndex = (int)formatInfo.ConditionType;
            txtValue1.Text = (formatInfo.ConditionValue1 == "" ? "0" : formatInfo.ConditionValue1);
            txtValue2.Text = (formatInfo.ConditionValue2 == "" ? "0" : formatInfo.ConditionValue2);
            cmboConditionApplyingWay.SelectedIndex = (int)formatInfo.FormatApplyWay;
            btnBackColorToUse.Color = formatInfo.FormatBackColor;
            btnForeColorToUse.Color = formatInfo.FormatForeColor;
            txtTextToUse.Text = formatInfo.FormatText;
            ((TechnicalDrawingGridDropDownControl)pnlIconsToUse.Tag).SelectedIndex = formatInfo.FormatImageIndex;
            cmbConditionApplyingLocation.SelectedIndex = (int)formatInfo.FormatResultPosition;
        }

        /// <summary>
        /// The first value is always checked. The second is checked only for "Between" (index 6),
        /// since txtValue2 is hidden for every other operation.
        /// </summary>
        private bool IsDataSetCorrectly()
        {
            if (!ConditionalFormattingService.IsValidString(txtValue1.Text)) return false;

            if (cmboConditionType.SelectedIndex == 6
                && !ConditionalFormattingService.IsValidString(txtValue2.Text)) return false;

            return true;
        }

        /// <summary>
        /// Returns null when validation fails, so callers must handle null. Empty operands become
        /// "0", including the unused second value. Combo indices are passed in the constructor's
        /// parameter order.
        /// </summary>
        public CustomIndicatorFormatInfo GetData()
        {
            if (!IsDataSetCorrectly()) return null;
            var value1 = (txtValue1.Text == "" ? "0" : txtValue1.Text);
            var value2 = (txtValue2.Text == "" ? "0" : txtValue2.Text);
            return new CustomIndicatorFormatInfo(
                cmboConditionType.SelectedIndex,
                value1,
                value2,
                cmboConditionApplyingWay.SelectedIndex,
                btnBackColorToUse.Color,
                btnForeColorToUse.Color,
                txtTextToUse.Text,
                ((TechnicalDrawingGridDropDownControl)pnlIconsToUse.Tag).SelectedIndex,
                cmbConditionApplyingLocation.SelectedIndex
                );
        }

        #endregion

        #region Events

        private void CmboConditionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The second operand box appears only for "Between".
            txtValue2.Visible = (cmboConditionType.SelectedIndex == 6);
        }

        private void CmboConditionApplyingWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every format control is hidden first, so each case only needs to turn on its own
            // controls.
            txtTextToUse.Visible = false;
            btnBackColorToUse.Visible = false;
            btnForeColorToUse.Visible = false;
            pnlIconsToUse.Visible = false;
            cmbConditionApplyingLocation.Visible = false;

            switch (cmboConditionApplyingWay.SelectedIndex)
            {
                case 0://background color
                    btnBackColorToUse.Visible = true;
                    break;
                case 1://text
                    txtTextToUse.Visible = true;
                    cmbConditionApplyingLocation.Visible = true;
                    btnForeColorToUse.Visible = true;
                    // In LTR the position combo sits at the text box's Right + 2 = 557. In Arabic,
                    // after mirroring, the text box starts at 690 - 120 - 435 = 135, so the combo
                    // moves to its left at 135 - 65 - 2 = 68.
                    cmbConditionApplyingLocation.Location = new Point(!GlobalFlags.IsArabic ? txtTextToUse.Right + 2 : txtTextToUse.Left - cmbConditionApplyingLocation.Width - 2, cmbConditionApplyingLocation.Top);
                    break;
                case 2://Icon
                    pnlIconsToUse.Visible = true;
                    cmbConditionApplyingLocation.Visible = true;
                    // In LTR the position combo follows the 50-pixel icon panel at 443 + 50 + 5 =
                    // 498. In Arabic it goes to the panel's left with the same 5-pixel gap.
                    cmbConditionApplyingLocation.Location = new Point(!GlobalFlags.IsArabic ? pnlIconsToUse.Right + 5 : pnlIconsToUse.Left - cmbConditionApplyingLocation.Width - 5, cmbConditionApplyingLocation.Top);
                    break;
            }
        }

        private void CmbConditionApplyingLocation_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void IconSelected(object sender, EventArgs e)
        {
            pnlIconsToUse.Refresh();
        }
        #endregion

        #region Paint

        /// <summary>
        /// Draws a rounded border inset by 2 pixels, then centers the grid's selected bitmap inside
        /// it. For a 50x23 panel the area is 48x21, so a 16-pixel icon lands at (1 + 24 - 8, 1 + 10
        /// - 8) = (17, 3).
        /// </summary>
        private void DrawIconSelectedImageToUse(object sender, PaintEventArgs e)
        {
            TechnicalDrawingGridDropDownControl ddgrid = (TechnicalDrawingGridDropDownControl)(((Panel)sender).Tag);
            Panel pnlToDraw = ((Panel)sender);
            Rectangle pnlAreaToDraw = new Rectangle(0, 0, pnlToDraw.Width - 2, pnlToDraw.Height - 2);

            using (GraphicsPath graphicsPath = Common.DrawingUtils.RoundedRectangle(pnlAreaToDraw, 5 , 0))
            using (Pen p = new Pen(Main.CurrentTheme.BorderColor))
            {
                e.Graphics.DrawPath(p, graphicsPath);
            }

            Bitmap themeIcon = ddgrid.SelectedBitmap;
            e.Graphics.DrawImage(themeIcon, new Rectangle((1 + (pnlAreaToDraw.Width / 2) - (themeIcon.Width / 2)),
                                                               (1 + (pnlAreaToDraw.Height / 2) - (themeIcon.Height / 2)),
                                                               themeIcon.Width, themeIcon.Height));
        }

        private void ShowIconsDropDown(object sender, EventArgs e)
        {
            TechnicalDrawingGridDropDownControl ddgrid = (TechnicalDrawingGridDropDownControl)(((Panel)sender).Tag);
            Panel pnlOwner = ((Panel)sender);
            // Opens the hosting drop-down directly under the panel, at offset (0, Height) in panel
            // coordinates.
            ddgrid.ParentDropDown.Show(pnlOwner, 0, pnlOwner.Height);
        }

        #endregion

        #region Events

        private void BtnDeleteCondition_Click(object sender, EventArgs e)
        {
            // Does nothing when no handler is attached.
            if (DeleteConditionRequested != null) DeleteConditionRequested(this);
        }

        #endregion
        /// <summary>
        /// Paints two background bands. The first covers the left half (0 to 345 at width 690). The
        /// second runs from Width / 2 - 40 to the right edge (305 to 690) and is drawn last, so it
        /// covers the 40-pixel overlap. Both rectangles go through DrawingUtils.rtl with the
        /// current RightToLeft flag and the full client rectangle.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle textArea = new Rectangle(0, 0, Width / 2, Height);
            Rectangle integrationBonusArea = new Rectangle(Width / 2 - 40, 0, Width / 2 + 40, Height);

            textArea = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, textArea, new Rectangle(0, 0, Width, Height));
            integrationBonusArea = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, integrationBonusArea, new Rectangle(0, 0, Width, Height));

            using (var b1 = new SolidBrush(Main.CurrentTheme.ConditionBackColor1))
                e.Graphics.FillRectangle(b1, textArea);

            using (var b2 = new SolidBrush(Main.CurrentTheme.ConditionBackColor2))
                e.Graphics.FillRectangle(b2, integrationBonusArea);
        }
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container when disposing through Dispose().
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer
        private IContainer components;

        /// <summary>
        /// Sets the fixed 690x40 size that the constructor relies on before InitDesigner reads
        /// Width.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Size = new Size(690, 40);
        }
        #endregion
    }
}
