using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ChartControl4.TechnicalDrawings;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.Menu.FlatMenu;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.TechnicalDrawing;
using ObtaRia;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Controls.ConditionalFormatting
{
    public sealed class SingleConditionConditionalFormattingControl : UserControl
    {
        /// <summary>
        /// This event will fired the delete button has clicked.
        /// </summary>
        public event EventHandler DeleteConditionRequested;

        #region Components
        /// <summary>
        ///     Label to indicate which will be the apply way.
        /// </summary>
        private CustomLabel customLabelIf;

        /// <summary>
        ///     ComboBox to know the condition type.
        /// </summary>
        private CustomComboBox cmboConditionType;

        /// <summary>
        ///     ChooseColor icon to choose the cell foreColor.
        /// </summary>
        private ChooseColorIconControl chooseColorIconControlCellForeColor;

        /// <summary>
        ///     ChooseColor icon to choose the cell backColor.
        /// </summary>
        private ChooseColorIconControl chooseColorIconControlBackColor;

        /// <summary>
        ///     ComboBox to choose the apply way.
        /// </summary>
        private CustomComboBox cmboApplyWay;

        /// <summary>
        ///     TextBox to write the cell text.
        /// </summary>
        private CustomTextBox customTextBoxValueToApply;

        /// <summary>
        ///     TextBox for the first parameter.
        /// </summary>
        private CustomTextBox customTextBoxValue1;

        /// <summary>
        ///     TextBox for the second parameter.
        /// </summary>
        private CustomTextBox customTextBoxvalue2;

        /// <summary>
        ///     PictureBox that contains the "a-Then" image.
        /// </summary>
        private PictureBox pictureBoxThen;

        /// <summary>
        ///     Panel to draw icon image.
        /// </summary>
        private Panel drawIconPanel;

        /// <summary>
        ///     Button delete.
        /// </summary>
        private CustomFlatButton buttonDelete;

        /// <summary>
        ///     CustomHorizontalSeparator.
        /// </summary>
        private CustomHorizentalSeparator customHorzSeparator;
        #endregion

        /// <summary>
        ///     Gets or Sets the CellBackColor.
        /// </summary>
        public Color CellBackColor
        {
            get
            {
                return this.chooseColorIconControlBackColor.Color;
            }

            set
            {
                this.chooseColorIconControlBackColor.Color = value;
            }
        }

        /// <summary>
        ///     Gets or Sets the CellForeColor.
        /// </summary>
        public Color CellForeColor
        {
            get
            {
                return this.chooseColorIconControlCellForeColor.Color;
            }

            set
            {
                this.chooseColorIconControlCellForeColor.Color = value;
            }
        }

        /// <summary>
        ///     Gets or Sets the value of this cmboApplyWay object.
        /// </summary>
        public int PreComboBoxSelectedIndex
        {
            get
            {
                return this.cmboApplyWay.SelectedIndex;
            }

            set
            {
                this.cmboApplyWay.SelectedIndex = value;
            }
        }

        public SingleConditionConditionalFormattingControl()
        {
            #region this
            // InitializeComponent must run first: it sets the 690x40 size, and InitDesign reads
            // this.Width to centre the arrow and to size the separator.
            this.InitializeComponent();
            #endregion
            #region initializeDesign
            this.InitDesign();
            this.buttonDelete.Button_Image_Idle = CurrentTheme.Chart_DrawingProperties_Remove_Level_Image;
            #endregion
            #region InitTranslation
            this.chooseColorIconControlBackColor.Image = CurrentTheme.EditFillColor;
            this.chooseColorIconControlCellForeColor.Image = CurrentTheme.EditPenColor;
            this.customLabelIf.Text = TcTextTranslation.ArabizingFormText ( "ToApply", 21);
            this.pictureBoxThen.Image = (Image)CurrentTheme.Arrow.Clone();
            #endregion
            // Order matters: UpdateLayout mirrors positions against the final width, and
            // InitCmboBoxes then selects apply way 1, whose handler runs with the controls already
            // created and mirrored.
            this.SetControlsDirection();
            this.UpdateLayout();
            this.InitCmboBoxes();
            this.InitControlsProperties();
            // The grid drop-down is kept in the panel's Tag; SetData, GetData, painting and
            // clicking all cast Tag back to TechnicalDrawingGridDropDownControl, so it must be set
            // before any of them run.
            this.drawIconPanel.Tag = this.CreateGridDropDown();
        }

        #region Methods
        #region Initialization
        private void InitDesign()
        {
            try
            {
                // customLabelIf
                this.customLabelIf = new CustomLabel();
                this.customLabelIf.Location = new Point(0,12);
                this.customLabelIf.NonResizableFont = true;
                this.customLabelIf.Size       = new Size(89, 20);
                // cmboConditionType
                this.cmboConditionType        = new CustomComboBox(null);
                this.cmboConditionType.BackColor      = Color.Transparent;
                this.cmboConditionType.Location       = new Point(89, 10);
                this.cmboConditionType.SelectedItem   = null;
                this.cmboConditionType.Size           = new Size(120, 23);
                this.cmboConditionType.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.CmboConditionTypeSelectedIndexChanged);
                this.cmboConditionType.NonResizableFont = true;
                // customTextBoxValue1
                this.customTextBoxValue1            = new CustomTextBox();
                this.customTextBoxValue1.Location   = new Point(210, 10);
                this.customTextBoxValue1.Size       = new Size(50, 23);
                this.customTextBoxValue1.Name        = "customTextBoxValue1";
                this.customTextBoxValue1.NonResizableFont = true;
                // customTextBoxValue2
                this.customTextBoxvalue2            = new CustomTextBox();
                this.customTextBoxvalue2.Location   = new Point(263, 10);
                this.customTextBoxvalue2.Size       = new Size(50, 23);
                this.customTextBoxvalue2.Name       = "customTextBoxvalue2";
                this.customTextBoxvalue2.NonResizableFont = true;
                // pictureBoxThen
                this.pictureBoxThen               = new PictureBox();
                this.pictureBoxThen.BackColor     = Color.Transparent;
                this.pictureBoxThen.Size          = new Size(45, 20);
                // With Width 690 and an arrow width of 45, X = 345 - 22 - 1 = 322.
                this.pictureBoxThen.Location      = new Point(this.Width / 2 - this.pictureBoxThen.Width / 2 - 1, 12);
                this.pictureBoxThen.Name          = "pictureBoxThen";
                // cmboApplyWay
                this.cmboApplyWay                 = new CustomComboBox(null);
                this.cmboApplyWay.BackColor       = Color.Transparent;
                this.cmboApplyWay.Location        = new Point(370, 10);
                this.cmboApplyWay.SelectedItem    = null;
                this.cmboApplyWay.Size            = new Size(60, 23);
                this.cmboApplyWay.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.cmboApplyWay_SelectedIndexChanged);
                this.cmboApplyWay.NonResizableFont = true;
                // chooseColorIconControlBackColor
                this.chooseColorIconControlBackColor            = new ChooseColorIconControl();
                this.chooseColorIconControlBackColor.Color      = Color.DeepSkyBlue;
                this.chooseColorIconControlBackColor.Image      = null;
                this.chooseColorIconControlBackColor.Location   = new Point(450, 10);
                this.chooseColorIconControlBackColor.MouseOverImage = null;
                this.chooseColorIconControlBackColor.Name       = "chooseColorIconControlBackColor";
                this.chooseColorIconControlBackColor.Size       = new Size(40, 23);
                // chooseColorIconControlCellForeColor
                this.chooseColorIconControlCellForeColor            = new ChooseColorIconControl();
                this.chooseColorIconControlCellForeColor.Color      = Color.Black;
                this.chooseColorIconControlCellForeColor.Image      = null;
                this.chooseColorIconControlCellForeColor.Location   = new Point(507, 10);
                this.chooseColorIconControlCellForeColor.MouseOverImage = null;
                this.chooseColorIconControlCellForeColor.Name       = "chooseColorIconControlCellForeColor";
                this.chooseColorIconControlCellForeColor.Size       = new Size(40, 23);
                // customTextBoxValueToApply
                this.customTextBoxValueToApply          = new CustomTextBox();
                this.customTextBoxValueToApply.Location = new Point(435, 10);
                this.customTextBoxValueToApply.Size     = new Size(100, 23);
                this.customTextBoxValueToApply.Name     = "customTextBoxValueToApply";
                this.customTextBoxValueToApply.NonResizableFont   = true;
                // drawIconPanel
                this.drawIconPanel          = new Panel();
                // The icon panel shares X 435 with the text box; only one of them is shown at a
                // time, chosen by the apply way.
                this.drawIconPanel.Location = new Point(435, 10);
                this.drawIconPanel.Name     = "drawIconPanel";
                this.drawIconPanel.Click   += this.ShowIconsDropDown;
                this.drawIconPanel.Paint   += this.DrawIconSelectedImageToUse;
                this.drawIconPanel.Size     = new Size(50, 23);
                //Create the horizontal separator for the column chooser visual result
                this.customHorzSeparator = new CustomHorizentalSeparator();
                this.customHorzSeparator.Location = new Point(0,
                    this.cmboConditionType.Size.Height + 15);
                this.customHorzSeparator.Size = new Size(this.Width, 2);
                this.customHorzSeparator.TabIndex = 29;
                this.customHorzSeparator.BackColor = Color.Black;
                //Create buttonDelete.
                this.buttonDelete = new CustomFlatButton();
                this.buttonDelete.Location 			  = new Point(670, 10);
                this.buttonDelete.Name       		  = "button1";
                this.buttonDelete.Text       		  = "";
                this.buttonDelete.Size       		  = new Size(20, 23);
                this.buttonDelete.NonResizableFont    = true;
                // Setting the button colors.						
                this.buttonDelete.Button_BorderColor_Idle = Color.Transparent;
                this.buttonDelete.Button_BorderColor_Hover = Color.Transparent;
                this.buttonDelete.Button_BackColor_Hover = Color.Transparent;								
                this.buttonDelete.Button_Pressed_BackColor = Color.Transparent;	
                // router.
                this.buttonDelete.Click     += this.btnDeleteCondition_Click;
                // Container adding controls.
                this.Controls.Add(this.customLabelIf);
                this.Controls.Add(this.cmboConditionType);
                this.Controls.Add(this.chooseColorIconControlCellForeColor);
                this.Controls.Add(this.chooseColorIconControlBackColor);
                this.Controls.Add(this.pictureBoxThen);
                this.Controls.Add(this.cmboApplyWay);
                this.Controls.Add(this.buttonDelete);
                this.Controls.Add(this.customTextBoxValueToApply);
                this.Controls.Add(this.customTextBoxvalue2);
                this.Controls.Add(this.customTextBoxValue1);
                this.Controls.Add(this.drawIconPanel);
                this.Controls.Add(this.customHorzSeparator);                
            }
            catch (Exception err)
            {
                ServerLogger.Instance.LogError(err);
            }
        }

        private void UpdateLayout()
        {
            try
            {
                // This must run only once: calling it a second time would mirror the controls back
                // to their left-to-right positions, or flip the arrow again.
                if (GlobalFlags.IsArabic)
                {
                    // Each X is mirrored as Width - controlWidth - X. With Width 690, the
                    // condition combo at X 89 and width 120 moves to 690 - 120 - 89 = 481.
                    this.customLabelIf.Location = new Point(this.Width - this.customLabelIf.Size.Width - this.customLabelIf.Location.X, this.customLabelIf.Location.Y);
                    this.cmboConditionType.Location = new Point(this.Width - this.cmboConditionType.Size.Width - this.cmboConditionType.Location.X, this.cmboConditionType.Location.Y);
                    this.customTextBoxValue1.Location = new Point(this.Width - this.customTextBoxValue1.Size.Width - this.customTextBoxValue1.Location.X, this.customTextBoxValue1.Location.Y);
                    this.customTextBoxvalue2.Location = new Point(this.Width - this.customTextBoxvalue2.Size.Width - this.customTextBoxvalue2.Location.X, this.customTextBoxvalue2.Location.Y);
                    this.pictureBoxThen.Location = new Point(this.Width - this.pictureBoxThen.Size.Width - this.pictureBoxThen.Location.X, this.pictureBoxThen.Location.Y);
                    this.cmboApplyWay.Location = new Point(this.Width - this.cmboApplyWay.Size.Width - this.cmboApplyWay.Location.X, this.cmboApplyWay.Location.Y);
                    this.customTextBoxValueToApply.Location = new Point(this.Width - this.customTextBoxValueToApply.Size.Width - this.customTextBoxValueToApply.Location.X, this.customTextBoxValueToApply.Location.Y);
                    this.buttonDelete.Location = new Point(this.Width - this.buttonDelete.Size.Width - this.buttonDelete.Location.X, this.buttonDelete.Location.Y);
                    this.drawIconPanel.Location = new Point(this.Width - this.drawIconPanel.Size.Width - this.drawIconPanel.Location.X, this.drawIconPanel.Location.Y);
                }
                else
                {
                    // The arrow image is a clone of the theme image, so flipping it here leaves
                    // the shared theme bitmap unchanged. Arabic layout keeps the image as it is.
                    this.pictureBoxThen.Image.RotateFlip(RotateFlipType.RotateNoneFlipX);// to orient arrow towards left.
                }
            }
            catch (Exception err)
            {
                ServerLogger.Instance.LogError(err);
            }
        }

        /// <summary>
        ///     This method sets cmboApplyWay and cmboConditionType items.
        /// </summary>
        private void InitCmboBoxes()
        {
            try
            {
                this.cmboConditionType.Items.Add(TcTextTranslation.ArabizingFormText ( "Between", 22));
                this.cmboConditionType.Items.Add(TcTextTranslation.ArabizingFormText ( "Not_between", 23));
                this.cmboConditionType.Items.Add(TcTextTranslation.ArabizingFormText ( "Contains", 24));
                this.cmboConditionType.Items.Add(TcTextTranslation.ArabizingFormText ( "Not_Contains", 25));
                this.cmboConditionType.Items.Add(TcTextTranslation.ArabizingFormText ( "Equal", 26));
                this.cmboConditionType.Items.Add(TcTextTranslation.ArabizingFormText ( "Greater_than", 27));
                this.cmboConditionType.Items.Add(TcTextTranslation.ArabizingFormText ( "Less_than", 28));

                this.cmboApplyWay.Items.Add(TcTextTranslation.ArabizingFormText ( "Colors", 30));
                this.cmboApplyWay.Items.Add(TcTextTranslation.ArabizingFormText ( "Text", 29));
                this.cmboApplyWay.Items.Add(TcTextTranslation.ArabizingFormText ( "Icon", 31));
                
                // The condition and apply way lists are indexed by position:
                // FormatInfo.ConditionType and ApplyWay are cast to and from these indices, so the
                // order of Add calls must match those values.
                this.cmboConditionType.SelectedIndex = 0;
                // Setting index 1 raises the apply way handler, which sets visibility and
                // positions for the initial state.
                this.cmboApplyWay.SelectedIndex = 1;

            }
            catch (Exception err)
            {
                ServerLogger.Instance.LogError(err);
            }
        }

        /// <summary>
        ///     This method sets the direction of the controls based on the current
        ///     culture info.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception err)
            {
                ServerLogger.Instance.LogError(err);
            }
        }

        /// <summary>
        ///     This method sets controls properties.
        /// </summary>
        private void InitControlsProperties()
        {
            this.chooseColorIconControlBackColor.Color = CurrentTheme.ColorPicker_default_BackColor;
            this.chooseColorIconControlCellForeColor.Color = CurrentTheme.ColorPicker_default_ForeColor;
        }

        /// <summary>
        ///     This method sets the data for this object.
        /// </summary>
        /// <param name="formatInfo"> contains the data to set. </param>
        public void SetData ( FormatInfo formatInfo )
        {
            try
            {
                // Loading a rule raises both selection handlers, so visibility and layout follow
                // the stored condition and apply way.
                this.cmboConditionType.SelectedIndex = (int)formatInfo.ConditionType;

                // "N/A" marks an empty value in storage. Here it is shown as "0", while GetData
                // turns an empty box back into "N/A", so a stored "N/A" is saved again as "0"
                // unless the user clears the box.
                this.customTextBoxValue1.Text = formatInfo.ConditionValue1 == "N/A" ? "0" : formatInfo.ConditionValue1;
                this.customTextBoxvalue2.Text = formatInfo.ConditionValue2 == "N/A" ? "0" : formatInfo.ConditionValue2;
                this.cmboApplyWay.SelectedIndex = (int)formatInfo.ApplyWay;
                this.chooseColorIconControlBackColor.Color = formatInfo.BackColorValue;
                this.chooseColorIconControlCellForeColor.Color = formatInfo.ForeColorValue;
                this.customTextBoxValueToApply.Text = formatInfo.TextValue;
                ((TechnicalDrawingGridDropDownControl)this.drawIconPanel.Tag).SelectedIndex = formatInfo.ImageIndex;
            }
            catch (Exception err)
            {
                ServerLogger.Instance.LogError(err);
            }
        }

        /// <summary>
        ///     Checks if the data set is correct.
        /// </summary>
        /// <returns> true if data set is correct otherwise false. </returns>
        private bool IsDataSetCorrectly()
        {
            try
            {
                // If customTextBoxValue1 is not valid string.
                if (!ConditionalFormattingService.IsValidString(this.customTextBoxValue1.Text))
                {
                    return false;
                }

                // Index 6 is the seventh condition item. The second value is checked, and shown,
                // only for this index.
                if ((this.cmboConditionType.SelectedIndex).Equals(6))
                {
                    // If customTextBoxValue2 is not valid string.
                    if (!ConditionalFormattingService.IsValidString(this.customTextBoxvalue2.Text))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception err)
            {
                ServerLogger.Instance.LogError(err);
            }
            
            return false;
        }
        
        /// <summary>
        ///     This method gets the data set.
        /// </summary>
        /// <returns> FormatInfo object. </returns>
        public FormatInfo GetData()
        {
            try
            {
                // if the data set is incorrect
                if (!this.IsDataSetCorrectly())
                {
                    // Null means validation failed or an exception was logged; callers must handle
                    // null.
                    return null;
                }

                // Empty text is stored as "N/A". Text that is only whitespace is kept as it is.
                string value1 = this.customTextBoxValue1.Text == "" ? "N/A" : this.customTextBoxValue1.Text;
                string value2 = this.customTextBoxvalue2.Text == "" ? "N/A" : this.customTextBoxvalue2.Text;

                string textValue = this.customTextBoxValueToApply.Text;

                // Indices are passed in list order and must match the FormatInfo enum values. The
                // image index comes from the grid drop-down in Tag.
                return new FormatInfo(this.cmboConditionType.SelectedIndex, value1, value2, this.cmboApplyWay.SelectedIndex, this.chooseColorIconControlBackColor.Color, this.chooseColorIconControlCellForeColor.Color, textValue, ((TechnicalDrawingGridDropDownControl)this.drawIconPanel.Tag).SelectedIndex );
            }
            catch (Exception err)
            {
                ServerLogger.Instance.LogError(err);
            }
            
            return null;
        }
        #endregion

        #region Controls Events

        /// <summary>
        ///     This event handler will be called when the user click
        ///     on the delete button.
        /// </summary>
        /// <param name="sender"> represents the object that fires the event. </param>
        /// <param name="e"> represents the event. </param>
        private void btnDeleteCondition_Click(object sender, EventArgs e)
        {
            if (DeleteConditionRequested != null)
            {
                DeleteConditionRequested(this, e);
            }
        }
        /// <summary>
        /// When the user select a different apply way, the visibility and the locations of the needed
        /// controls has to be updated.
        /// </summary>
        /// <param name="sender"> represents the object that fires the event. </param>
        /// <param name="e"> represents the event. </param>
        private void cmboApplyWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //To clear any hidden arabic translation shifts occured by displaying and hiding some fields.
                this.customTextBoxValueToApply.Visible = false;
                this.chooseColorIconControlBackColor.Visible = false;
                this.chooseColorIconControlCellForeColor.Visible = false;
                this.drawIconPanel.Visible = false;

                switch (this.cmboApplyWay.SelectedIndex)
                {
                    
                    // Index 0 shows the two colour pickers near the arrow. Their X positions are
                    // left-to-right values that are mirrored below for Arabic.
                    case 0://colors.
                        //arabic translation shifts fix by setting type visible before applying translation shifts
                        // in update of locations, and then set them to false.
                        // setting the locations of the colour related elements.
                        this.chooseColorIconControlBackColor.Visible = true;
                        this.chooseColorIconControlCellForeColor.Visible = true;
                        this.chooseColorIconControlBackColor.Location = new Point(450, 10);
                        this.chooseColorIconControlCellForeColor.Location = new Point(509, 10);
                        break;
                    // Index 1 also shows the text box at 435, so the colour pickers move right of
                    // it to X 556 and 615.
                    case 1://text
                        //arabic translation shifts fix by displaying type visible before applying translation shifts
                        // in update of locations, and then set them to false.
                        this.customTextBoxValueToApply.Visible = true;
                        this.chooseColorIconControlBackColor.Visible = true;
                        this.chooseColorIconControlCellForeColor.Visible = true;
                        this.chooseColorIconControlBackColor.Location = new Point(556, 10);
                        this.chooseColorIconControlCellForeColor.Location = new Point(615, 10);
                        break;
                    // An icon needs only the panel. The colour pickers are still hidden, but the
                    // Arabic block below moves them anyway, which is harmless because they are
                    // reset whenever index 0 or 1 is chosen.
                    case 2:
                        this.drawIconPanel.Visible = true;
                        break;
                }
                // The positions set just above are left-to-right values, so they are mirrored
                // again here. For example, X 556 with width 40 becomes 690 - 40 - 556 = 94.
                if (GlobalFlags.IsArabic)
                {
                    // update locations after the direction has changed.
                    this.chooseColorIconControlCellForeColor.Location = new Point(this.Width - this.chooseColorIconControlCellForeColor.Size.Width - this.chooseColorIconControlCellForeColor.Location.X, this.chooseColorIconControlCellForeColor.Location.Y);
                    this.chooseColorIconControlBackColor.Location = new Point(this.Width - this.chooseColorIconControlBackColor.Size.Width - this.chooseColorIconControlBackColor.Location.X, this.chooseColorIconControlBackColor.Location.Y);
                }
            }
            catch (Exception err)
            {
                ServerLogger.Instance.LogError(err);
            }
        }

        /// <summary>
        /// Visibility of txtEditValue2 is determined by the value of cmboConditionType.
        /// If the value of the SelectedIndex property is 6, txtEditValue2 is visible; 
        /// otherwise it is hidden.
        /// </summary>
        /// <param name="sender"> represents the object that fires the event. </param>
        /// <param name="e"> represents the event. </param>
        private void CmboConditionTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only condition index 6 uses a second value. For every other condition, its box
                // is hidden.
                this.customTextBoxvalue2.Visible = this.cmboConditionType.SelectedIndex.Equals(6);
            }
            catch (Exception err)
            {
                ServerLogger.Instance.LogError(err);
            }
        }

        /// <summary>
        /// This method will be called when an item within the grid dropdown was clicked.
        /// It refreshes the drawIconPanel so that it will draw the new selected bitmap.
        /// </summary>
        /// <param name="sender"> represents the object that fires the event. </param>
        /// <param name="e"> represents the event. </param>
        private void IconSelected(object sender, EventArgs e)
        {
            this.drawIconPanel.Refresh();
        }
        
        /// <summary>
        /// This method is called when the drawIconPanel need to be refreshed, it draws a 
        /// border and the selected bitmap.
        /// </summary>
        /// <param name="sender"> represents the object that fires the event. </param>
        /// <param name="e"> represents the event. </param>
        private void DrawIconSelectedImageToUse(object sender, PaintEventArgs e)
        {
            TechnicalDrawingGridDropDownControl drawControl = (TechnicalDrawingGridDropDownControl)((Panel)sender).Tag;
            Panel pnl = ((Panel)sender);
            // The rectangle is 2 px smaller than the panel so that the rounded border is drawn
            // fully inside the panel.
            Rectangle rc = new Rectangle(0, 0, pnl.Width - 2, pnl.Height - 2);

            using (GraphicsPath gp = DrawingUtils.RoundedRectangle(rc, 5, 0))
            using (Pen pn = new Pen(CurrentTheme.BorderColor))
            {
                e.Graphics.DrawPath(pn, gp);
            }

            // we need to draw the left image itself
            Bitmap bmp = drawControl.SelectedBitmap;
            
            e.Graphics.DrawImage(bmp,
                new Rectangle(1 + rc.Width / 2 - bmp.Width / 2, 1 + rc.Height / 2 - bmp.Height / 2, bmp.Width, bmp.Height));
        }

        /// <summary>
        /// This method is called when the drawIconPanel is clicked, it shows the 
        /// drop down menu and let it loose.
        /// </summary>
        /// <param name="sender"> represents the object that fires the event. </param>
        /// <param name="e"> represents the event. </param>
        private void ShowIconsDropDown(object sender, EventArgs e)
        {
            TechnicalDrawingGridDropDownControl drawControl = (TechnicalDrawingGridDropDownControl)((Panel)sender).Tag;
            Panel pnl = ((Panel)sender);

            // The drop-down opens directly under the panel, with its top-left corner at the
            // panel's bottom-left.
            drawControl.ParentDropDown.Show(pnl, new Point(0, pnl.Height));
        }
        #endregion

        #region GridOperations
        /// <summary>
        /// This method is used to initialize all of the custom grid
        /// group info and svg icons to be used in this control.
        /// </summary>
        private TechnicalDrawingGridDropDownControl CreateGridDropDown()
        {
            clsGridGroupInfo gridGroupInfo = new clsGridGroupInfo("GridIcons", CurrentTheme.GridIcons);

            gridGroupInfo.ColumnsCount = 10;
            gridGroupInfo.IconSize = 16;
            gridGroupInfo.IconsBitmap = CurrentTheme.GridIcons;


            // Icons are laid out in the order they are enumerated. The saved ImageIndex refers to
            // this position, so changing the order would change which icon a stored rule shows.
            var icons = GridIconsManager.LoadAllNames();

            var columnWid = gridGroupInfo.ColumnWidth;

            int z = 0;
            foreach (var icon in icons)
            {
                // The running index z maps to a row and column. With 10 columns, z = 23 gives row
                // 2 and column 3.
                int rowN = z / gridGroupInfo.ColumnsCount;
                int colN = z - rowN * gridGroupInfo.ColumnsCount;

                int left = columnWid * colN;
                int top = columnWid * rowN;

                clsGridDrawingInfo gridItemInfo = new clsGridDrawingInfo(gridGroupInfo, gridGroupInfo.Name, null, null);

                // Each cell's origin is offset so the 16 px icon sits near the middle of the cell,
                // less 2 px of padding.
                gridItemInfo.Bounds = new RectangleF(left + (columnWid / 2) - gridGroupInfo.IconSize / 2 - 2, top + (columnWid / 2) - gridGroupInfo.IconSize / 2 - 2, columnWid, columnWid);


                gridItemInfo.Row = rowN;
                gridItemInfo.Col = colN;
                gridItemInfo.Name = ConversionUtils.ToString(icon.Key);

                gridGroupInfo.AddDrawing(gridItemInfo);

                z++;
            }


            var controls = TechnicalDrawingGridDropDownControl.CreateDropDownGrid(gridGroupInfo, false);

            // CreateDropDownGrid returns the host content at [0], the grid at [1] and the scroll
            // bar at [2]; these casts depend on that order.
            TechnicalDrawingGridDropDownControl gridControl = (TechnicalDrawingGridDropDownControl)controls[1];
            gridControl.SelectedIndex = 0;
            FlatMenuControlHostDropDown gridControlDropDown = new FlatMenuControlHostDropDown(null, controls[0]);
            gridControl.ParentDropDown = gridControlDropDown;
            gridControl.ScrollBar = (StandaloneVCustomScrollBar)controls[2];
            gridControl.OwnerMenuItem = null;
            gridControl.SvgItemClicked += this.IconSelected;
            // SelectedIndex is set again after the click handler and the drop-down are wired up,
            // so the selection is made with the control fully set up.
            gridControl.SelectedIndex = 0;


            return gridControl;
        }


        #endregion

        #region Overriden Methods
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle rc1 = new Rectangle(0, 0, this.Width / 2, this.Height);
            Rectangle rc2 = new Rectangle(this.Width / 2, 0, this.Width / 2, this.Height);

            // The two background halves are swapped for right-to-left layout, so
            // ConditionBackColor1 always fills the leading half.
            rc1 = DrawingUtils.rtl(this.RightToLeft == RightToLeft.Yes, rc1, new Rectangle(0, 0, this.Width, this.Height));
            rc2 = DrawingUtils.rtl(this.RightToLeft == RightToLeft.Yes, rc2, new Rectangle(0, 0, this.Width, this.Height));

            using (SolidBrush sbrush = new SolidBrush(CurrentTheme.ConditionBackColor1))
            {
                e.Graphics.FillRectangle(sbrush, rc1);
            }

            using (SolidBrush sbrush = new SolidBrush(CurrentTheme.ConditionBackColor2))
            {
                e.Graphics.FillRectangle(sbrush, rc2);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; child controls added to Controls are
            // disposed by the base UserControl.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Designer

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Size = new System.Drawing.Size(690, 40);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
        #endregion
    }
}
