/*
 * Builds a settings panel where the user picks one of six screen layouts with image buttons and
 * picks a window kind for each of four panes with combo boxes. The constructor creates and places
 * the child controls, and for Arabic it flips their reading direction and mirrors their X
 * positions; it then applies theme images and fills every combo with the same twelve window kinds.
 * The Properties field set by the constructor is the shared state: SetProperties copies its layout
 * and four pane types into the buttons and combos, and GetProperties reads the controls back into
 * it. The six buttons act as a radio group through IsFocus, and btnDesign_Click leaves only the
 * clicked one set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Controls.MyScreen
{
    public partial class MyScreenCustomLayoutControl
    {
        /// <summary>
        /// The order matters. InitDesigner must run before any step that touches the child fields,
        /// because it creates them. UpdateLayout runs last because it mirrors from the design-time
        /// Locations and from this.Width, which InitializeComponent sets to 506.
        /// </summary>
        public MyScreenCustomLayoutControl(clsMyScreenProperties Properties)
        {
            // This call is required by the Designer.
            InitializeComponent();
            // Creates, places and adds every child control; InitializeComponent only sets this
            // control's own size, name and scaling.
            InitDesigner();
            // With UserPaint and AllPaintingInWmPaint the control paints itself in one pass, and
            // OptimizedDoubleBuffer draws to an off-screen buffer first, which cuts flicker on the
            // repaint that btnDesign_Click requests.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            // Add any initialization after the InitializeComponent() call
            this.Properties = Properties;
            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            // Calling this a second time would move every control back to its design-time X,
            // because the mirroring formula is its own inverse.
            UpdateLayout();
        }

        /// <summary>
        /// Creates all seventeen child controls, gives them left-to-right positions on the 506-wide
        /// surface, and adds them to Controls. Images, items and final colors are applied later by
        /// SetControlsProperties.
        /// </summary>
        private void InitDesigner()
        {
            // The six layout buttons form two rows of three at Y 65 and Y 205. X 30, 195 and 360
            // give the left, middle and right columns.
            btnScreen1 = new InnerButton_HoverImage();
            btnScreen2 = new InnerButton_HoverImage();
            btnScreen3 = new InnerButton_HoverImage();

            btnScreen5 = new InnerButton_HoverImage();

            btnScreen4 = new InnerButton_HoverImage();
            btnScreen6 = new InnerButton_HoverImage();

            lblLayout = new CustomLabel();


            // The combos are built with a null argument and start with no items; FillComboScreens
            // supplies the items.
            cbxPan1 = new CustomComboBox(null);
            cmbSection2Pan2 = new CustomComboBox(null);
            cmbSection3Pan3 = new CustomComboBox(null);
            cmbSection4Pan4 = new CustomComboBox(null);

            lblSelectScreen = new CustomLabel();



            pictureBox1 = new PictureBox();
            pictureBox2 = new PictureBox();
            pictureBox3 = new PictureBox();
            pictureBox4 = new PictureBox();

            // The help button is bound to the MyScreen video tutorial id.
            lblHelp = new CustomHelpButton(global::Common.VideoTutorialID.MyScreen);


            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox4).BeginInit();

            // Layout is suspended while the controls are configured and added, so positions are
            // applied together at ResumeLayout. The BeginInit calls just above pair with the
            // EndInit calls at the end for the four picture boxes.
            this.SuspendLayout();

            // 
            // btnScreen1
            // 
            this.btnScreen1.ActiveImage = null;
            // White is only the starting color; SetControlsProperties sets it to Transparent and
            // fills in the images that are left null here.
            this.btnScreen1.BackColor = System.Drawing.Color.White;
            this.btnScreen1.HighlightedImage = null;
            this.btnScreen1.InactiveImage = null;
            this.btnScreen1.IsFocus = false;
            this.btnScreen1.Location = new System.Drawing.Point(30, 65);
            this.btnScreen1.Name = "btnScreen1";
            this.btnScreen1.Size = new System.Drawing.Size(83, 84);
            // Tab order follows position: the top row is 0 to 2, and the bottom row runs left to
            // right 3 to 5, so btnScreen6 (left) is 3 and btnScreen5 (right) is 5.
            this.btnScreen1.TabIndex = 0;
            // 
            // btnScreen2
            // 
            this.btnScreen2.ActiveImage = null;
            this.btnScreen2.BackColor = System.Drawing.Color.White;
            this.btnScreen2.HighlightedImage = null;
            this.btnScreen2.InactiveImage = null;
            this.btnScreen2.IsFocus = false;
            this.btnScreen2.Location = new System.Drawing.Point(195, 65);
            this.btnScreen2.Name = "btnScreen2";
            this.btnScreen2.Size = new System.Drawing.Size(83, 84);
            this.btnScreen2.TabIndex = 1;
            // 
            // btnScreen3
            // 
            this.btnScreen3.ActiveImage = null;
            this.btnScreen3.BackColor = System.Drawing.Color.White;
            this.btnScreen3.HighlightedImage = null;
            this.btnScreen3.InactiveImage = null;
            this.btnScreen3.IsFocus = false;
            this.btnScreen3.Location = new System.Drawing.Point(360, 65);
            this.btnScreen3.Name = "btnScreen3";
            this.btnScreen3.Size = new System.Drawing.Size(83, 84);
            this.btnScreen3.TabIndex = 2;
            // 
            // btnScreen5
            // 
            this.btnScreen5.ActiveImage = null;
            this.btnScreen5.BackColor = System.Drawing.Color.White;
            this.btnScreen5.HighlightedImage = null;
            this.btnScreen5.InactiveImage = null;
            this.btnScreen5.IsFocus = false;
            // btnScreen5 is bottom-right, btnScreen4 bottom-middle and btnScreen6 bottom-left, so
            // the digits in these names do not match position or layout number.
            this.btnScreen5.Location = new System.Drawing.Point(360, 205);
            this.btnScreen5.Name = "btnScreen5";
            this.btnScreen5.Size = new System.Drawing.Size(83, 84);
            this.btnScreen5.TabIndex = 5;
            // 
            // btnScreen4
            // 
            this.btnScreen4.ActiveImage = null;
            this.btnScreen4.BackColor = System.Drawing.Color.White;
            this.btnScreen4.HighlightedImage = null;
            this.btnScreen4.InactiveImage = null;
            this.btnScreen4.IsFocus = false;
            this.btnScreen4.Location = new System.Drawing.Point(195, 205);
            this.btnScreen4.Name = "btnScreen4";
            this.btnScreen4.Size = new System.Drawing.Size(83, 84);
            this.btnScreen4.TabIndex = 4;
            // 
            // btnScreen6
            // 
            this.btnScreen6.ActiveImage = null;
            this.btnScreen6.BackColor = System.Drawing.Color.White;
            this.btnScreen6.HighlightedImage = null;
            this.btnScreen6.InactiveImage = null;
            this.btnScreen6.IsFocus = false;
            this.btnScreen6.Location = new System.Drawing.Point(30, 205);
            this.btnScreen6.Name = "btnScreen6";
            this.btnScreen6.Size = new System.Drawing.Size(83, 84);
            this.btnScreen6.TabIndex = 3;
            // 
            // lblLayout
            // 
            this.lblLayout.AutoSize = true;
            this.lblLayout.BackColor = System.Drawing.Color.Transparent;
            this.lblLayout.Location = new System.Drawing.Point(25, 20);
            this.lblLayout.Name = "lblLayout";
            this.lblLayout.Size = new System.Drawing.Size(94, 18);
            this.lblLayout.TabIndex = 6;
            // Placeholder text; SetControlsText overwrites it.
            this.lblLayout.Text = "Select Layout";
            this.lblLayout.NonResizableFont = true;

            this.lblHelp.BackColor = System.Drawing.Color.Transparent;
            this.lblHelp.AutoSize = true;
            this.lblHelp.TabIndex = 6;
            // The help button's X depends on language: 138 for Arabic, 163 otherwise. On the
            // Arabic path UpdateLayout then mirrors it to 506 minus its width minus 138.
            this.lblHelp.Location = new System.Drawing.Point(Common.GlobalFlags.IsArabic ? 138 : 163, 21);
            this.lblHelp.Name = "lblHelp";


            // 
            // cbxPan1
            // 
            this.cbxPan1.BackColor = System.Drawing.Color.Transparent;
            // The four combos form a 2×2 grid at X 66 or 322 and Y near 379 or 422. cbxPan1 is
            // top-left, cmbSection3Pan3 top-right, cmbSection4Pan4 bottom-left and cmbSection2Pan2
            // bottom-right.
            this.cbxPan1.Location = new System.Drawing.Point(66, 379);
            this.cbxPan1.Name = "cbxPan1";
            // No selection at this point; FillComboScreens later selects index 0.
            this.cbxPan1.SelectedIndex = -1;
            this.cbxPan1.SelectedItem = null;
            this.cbxPan1.Size = new System.Drawing.Size(165, 23);
            this.cbxPan1.TabIndex = 7;
            this.cbxPan1.Text = "CustomComboBox1";
            this.cbxPan1.NonResizableFont = true;
            // 
            // cmbSection2Pan2
            // 
            this.cmbSection2Pan2.BackColor = System.Drawing.Color.Transparent;
            this.cmbSection2Pan2.Location = new System.Drawing.Point(322, 423);
            this.cmbSection2Pan2.Name = "cmbSection2Pan2";
            this.cmbSection2Pan2.SelectedIndex = -1;
            this.cmbSection2Pan2.SelectedItem = null;
            this.cmbSection2Pan2.Size = new System.Drawing.Size(165, 23);
            this.cmbSection2Pan2.TabIndex = 8;
            this.cmbSection2Pan2.Text = "CustomComboBox2";
            this.cmbSection2Pan2.NonResizableFont = true;
            // 
            // cmbSection3Pan3
            // 
            this.cmbSection3Pan3.BackColor = System.Drawing.Color.Transparent;
            this.cmbSection3Pan3.Location = new System.Drawing.Point(322, 380);
            this.cmbSection3Pan3.Name = "cmbSection3Pan3";
            this.cmbSection3Pan3.SelectedIndex = -1;
            this.cmbSection3Pan3.SelectedItem = null;
            this.cmbSection3Pan3.Size = new System.Drawing.Size(165, 23);
            this.cmbSection3Pan3.TabIndex = 9;
            this.cmbSection3Pan3.Text = "CustomComboBox3";
            this.cmbSection3Pan3.NonResizableFont = true;
            // 
            // cmbSection4Pan4
            // 
            this.cmbSection4Pan4.BackColor = System.Drawing.Color.Transparent;
            this.cmbSection4Pan4.Location = new System.Drawing.Point(66, 422);
            this.cmbSection4Pan4.Name = "cmbSection4Pan4";
            this.cmbSection4Pan4.SelectedIndex = -1;
            this.cmbSection4Pan4.SelectedItem = null;
            this.cmbSection4Pan4.Size = new System.Drawing.Size(165, 23);
            this.cmbSection4Pan4.TabIndex = 10;
            this.cmbSection4Pan4.Text = "CustomComboBox3";
            this.cmbSection4Pan4.NonResizableFont = true;
            // 
            // lblSelectScreen
            // 
            this.lblSelectScreen.AutoSize = true;
            this.lblSelectScreen.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectScreen.Location = new System.Drawing.Point(25, 337);
            this.lblSelectScreen.Name = "lblSelectScreen";
            this.lblSelectScreen.Size = new System.Drawing.Size(94, 18);
            this.lblSelectScreen.TabIndex = 11;
            // Placeholder text; SetControlsText replaces it.
            this.lblSelectScreen.Text = "Select Screens";
            this.lblSelectScreen.NonResizableFont = true;


            //
            //pictureBox1
            //
            this.pictureBox1.BackColor = System.Drawing.Color.Blue;
            // Each 24×24 picture box sits just left of one combo, at X 30 or 286. pictureBox1 to
            // pictureBox4 pair with the combos for MyScreenType1 to MyScreenType4 in that order,
            // and each shows the circle image of the same number.
            this.pictureBox1.Location = new System.Drawing.Point(30, 378);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.TabIndex = 52;
            // The picture boxes are display-only, so TabStop false keeps keyboard tabbing off
            // them.
            this.pictureBox1.TabStop = false;
            //
            //pictureBox2
            //
            this.pictureBox2.BackColor = System.Drawing.Color.Blue;
            this.pictureBox2.Location = new System.Drawing.Point(286, 379);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(24, 24);
            this.pictureBox2.TabIndex = 53;
            this.pictureBox2.TabStop = false;
            //
            //pictureBox3
            //
            this.pictureBox3.BackColor = System.Drawing.Color.Blue;
            this.pictureBox3.Location = new System.Drawing.Point(30, 422);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(24, 24);
            this.pictureBox3.TabIndex = 54;
            this.pictureBox3.TabStop = false;
            //
            //pictureBox4
            //
            this.pictureBox4.BackColor = System.Drawing.Color.Blue;
            this.pictureBox4.Location = new System.Drawing.Point(286, 422);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(24, 24);
            this.pictureBox4.TabIndex = 55;
            this.pictureBox4.TabStop = false;

            //
            //MyScreenCustomLayoutControl
            //
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);

            this.Controls.Add(this.lblSelectScreen);
            this.Controls.Add(this.cmbSection4Pan4);
            this.Controls.Add(this.cmbSection3Pan3);
            this.Controls.Add(this.cmbSection2Pan2);
            this.Controls.Add(this.cbxPan1);
            this.Controls.Add(this.lblLayout);
            this.Controls.Add(this.btnScreen5);
            this.Controls.Add(this.btnScreen4);
            this.Controls.Add(this.btnScreen6);
            this.Controls.Add(this.btnScreen3);
            this.Controls.Add(this.btnScreen2);
            this.Controls.Add(this.btnScreen1);
            // lblHelp is added last, so it has the highest index in Controls. In WinForms that
            // places it lowest in z-order, beneath any sibling it overlaps.
            this.Controls.Add(this.lblHelp);

            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox3).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox4).EndInit();

            // ResumeLayout(false) skips the immediate layout pass, and PerformLayout then runs a
            // single pass over all the queued changes.
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Runs for Arabic only. It sets RightToLeft on the labels, buttons, combos and picture
        /// boxes so their own content reads right to left; lblHelp is not included. Positions are
        /// left alone here, because UpdateLayout does the mirroring.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;
            lblLayout.RightToLeft = RightToLeft.Yes;
            btnScreen1.RightToLeft = RightToLeft.Yes;
            btnScreen2.RightToLeft = RightToLeft.Yes;
            btnScreen3.RightToLeft = RightToLeft.Yes;
            btnScreen6.RightToLeft = RightToLeft.Yes;
            btnScreen4.RightToLeft = RightToLeft.Yes;
            btnScreen5.RightToLeft = RightToLeft.Yes;
            lblSelectScreen.RightToLeft = RightToLeft.Yes;
            pictureBox1.RightToLeft = RightToLeft.Yes;
            cbxPan1.RightToLeft = RightToLeft.Yes;
            pictureBox2.RightToLeft = RightToLeft.Yes;
            cmbSection4Pan4.RightToLeft = RightToLeft.Yes;
            pictureBox4.RightToLeft = RightToLeft.Yes;
            cmbSection2Pan2.RightToLeft = RightToLeft.Yes;
            pictureBox3.RightToLeft = RightToLeft.Yes;
            cmbSection3Pan3.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Overwrites the placeholder texts from InitDesigner with results of
        /// TcTextTranslation.ArabizingFormText. Each result is requested with an English string and
        /// a number.
        /// </summary>
        private void SetControlsText()
        {
            lblLayout.Text = TcTextTranslation.ArabizingFormText("Select Screens", 3);
            lblSelectScreen.Text = TcTextTranslation.ArabizingFormText("Select Screens (Layout's order)", 4);
        }

        /// <summary>
        /// Applies Main.CurrentTheme images and wires the button clicks. Each button takes its
        /// design's _Selected image as ActiveImage and the plain image as both InactiveImage and
        /// HighlightedImage. The design number each button shows matches the MyScreen_Layout it
        /// stands for in SetProperties and GetProperties: btnScreen6 shows Design4, btnScreen4
        /// Design5 and btnScreen5 Design6.
        /// </summary>
        private void SetControlsProperties()
        {
            btnScreen1.BackColor = Color.Transparent;
            btnScreen1.ActiveImage = Main.CurrentTheme.MyScreen_Design1_Selected;
            btnScreen1.InactiveImage = Main.CurrentTheme.MyScreen_Design1;
            btnScreen1.HighlightedImage = Main.CurrentTheme.MyScreen_Design1;
            // All six buttons share btnDesign_Click, which tells them apart through sender.
            btnScreen1.Click += btnDesign_Click;
            btnScreen2.BackColor = Color.Transparent;
            btnScreen2.ActiveImage = Main.CurrentTheme.MyScreen_Design2_Selected;
            btnScreen2.InactiveImage = Main.CurrentTheme.MyScreen_Design2;
            btnScreen2.HighlightedImage = Main.CurrentTheme.MyScreen_Design2;
            btnScreen2.Click += btnDesign_Click;
            btnScreen3.BackColor = Color.Transparent;
            btnScreen3.ActiveImage = Main.CurrentTheme.MyScreen_Design3_Selected;
            btnScreen3.InactiveImage = Main.CurrentTheme.MyScreen_Design3;
            btnScreen3.HighlightedImage = Main.CurrentTheme.MyScreen_Design3;
            btnScreen3.Click += btnDesign_Click;
            btnScreen4.BackColor = Color.Transparent;
            btnScreen4.ActiveImage = Main.CurrentTheme.MyScreen_Design5_Selected;
            btnScreen4.InactiveImage = Main.CurrentTheme.MyScreen_Design5;
            btnScreen4.HighlightedImage = Main.CurrentTheme.MyScreen_Design5;
            btnScreen4.Click += btnDesign_Click;
            btnScreen5.BackColor = Color.Transparent;
            btnScreen5.ActiveImage = Main.CurrentTheme.MyScreen_Design6_Selected;
            btnScreen5.InactiveImage = Main.CurrentTheme.MyScreen_Design6;
            btnScreen5.HighlightedImage = Main.CurrentTheme.MyScreen_Design6;
            btnScreen5.Click += btnDesign_Click;
            btnScreen6.BackColor = Color.Transparent;
            btnScreen6.ActiveImage = Main.CurrentTheme.MyScreen_Design4_Selected;
            btnScreen6.InactiveImage = Main.CurrentTheme.MyScreen_Design4;
            btnScreen6.HighlightedImage = Main.CurrentTheme.MyScreen_Design4;
            btnScreen6.Click += btnDesign_Click;
            // The Blue background from InitDesigner is replaced by Transparent, so only the circle
            // image is drawn over the parent.
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Image = Main.CurrentTheme.MyScreen_Circle1;
            pictureBox2.BackColor = Color.Transparent;
            pictureBox2.Image = Main.CurrentTheme.MyScreen_Circle2;
            pictureBox3.BackColor = Color.Transparent;
            pictureBox3.Image = Main.CurrentTheme.MyScreen_Circle3;
            pictureBox4.BackColor = Color.Transparent;
            pictureBox4.Image = Main.CurrentTheme.MyScreen_Circle4;
            // Each combo gets its own set of twelve item objects. The order of these calls has no
            // effect on which pane type a combo stands for.
            FillComboScreens(cbxPan1);
            FillComboScreens(cmbSection2Pan2);
            FillComboScreens(cmbSection4Pan4);
            FillComboScreens(cmbSection3Pan3);
        }

        /// <summary>
        /// Runs for Arabic only and mirrors every child horizontally across the control's width:
        /// new X = Width − control width − old X, and Y is unchanged. With Width 506, btnScreen1 (X
        /// 30, width 83) moves to 393 and btnScreen3 (X 360) to 63, so the columns swap. cbxPan1 (X
        /// 66, width 165) moves to 275 and pictureBox1 (X 30, width 24) to 452, so each circle ends
        /// up to the right of its combo.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;
            lblLayout.Location = new Point(this.Width - lblLayout.Size.Width - lblLayout.Location.X, lblLayout.Location.Y);
            btnScreen1.Location = new Point(this.Width - btnScreen1.Size.Width - btnScreen1.Location.X, btnScreen1.Location.Y);
            btnScreen2.Location = new Point(this.Width - btnScreen2.Size.Width - btnScreen2.Location.X, btnScreen2.Location.Y);
            btnScreen3.Location = new Point(this.Width - btnScreen3.Size.Width - btnScreen3.Location.X, btnScreen3.Location.Y);
            btnScreen6.Location = new Point(this.Width - btnScreen6.Size.Width - btnScreen6.Location.X, btnScreen6.Location.Y);
            btnScreen4.Location = new Point(this.Width - btnScreen4.Size.Width - btnScreen4.Location.X, btnScreen4.Location.Y);
            btnScreen5.Location = new Point(this.Width - btnScreen5.Size.Width - btnScreen5.Location.X, btnScreen5.Location.Y);
            lblSelectScreen.Location = new Point(this.Width - lblSelectScreen.Size.Width - lblSelectScreen.Location.X, lblSelectScreen.Location.Y);
            pictureBox1.Location = new Point(this.Width - pictureBox1.Size.Width - pictureBox1.Location.X, pictureBox1.Location.Y);
            cbxPan1.Location = new Point(this.Width - cbxPan1.Size.Width - cbxPan1.Location.X, cbxPan1.Location.Y);
            pictureBox2.Location = new Point(this.Width - pictureBox2.Size.Width - pictureBox2.Location.X, pictureBox2.Location.Y);
            cmbSection4Pan4.Location = new Point(this.Width - cmbSection4Pan4.Size.Width - cmbSection4Pan4.Location.X, cmbSection4Pan4.Location.Y);
            pictureBox4.Location = new Point(this.Width - pictureBox4.Size.Width - pictureBox4.Location.X, pictureBox4.Location.Y);
            cmbSection2Pan2.Location = new Point(this.Width - cmbSection2Pan2.Size.Width - cmbSection2Pan2.Location.X, cmbSection2Pan2.Location.Y);
            pictureBox3.Location = new Point(this.Width - pictureBox3.Size.Width - pictureBox3.Location.X, pictureBox3.Location.Y);
            cmbSection3Pan3.Location = new Point(this.Width - cmbSection3Pan3.Size.Width - cmbSection3Pan3.Location.X, cmbSection3Pan3.Location.Y);
            // lblHelp is mirrored as well, even though SetControlsDirection leaves its RightToLeft
            // unchanged; on this path its X starts at 138.
            lblHelp.Location = new Point(this.Width - lblHelp.Size.Width - lblHelp.Location.X, lblHelp.Location.Y);
        }

        /// <summary>
        /// Appends twelve ExtendedComboBoxItem entries. Each one pairs a MyScreen_AvailableWindows
        /// member name, the value that SetProperties compares and GetProperties parses, with
        /// display text from ArabizingFormText. Existing items are not cleared, so a second call on
        /// the same combo would add a second set of twelve.
        /// </summary>
        private void FillComboScreens(CustomComboBox tmpCmbo)
        {
            // Layout is suspended during the adds, and the finally resumes it even if a
            // translation or an add throws.
            tmpCmbo.SuspendLayout();
            try
            {
                // ItemValue is the enum member's ToString(), which is its name, so Enum.Parse in
                // GetProperties turns it back into the same member.
                tmpCmbo.Items.Add(new ExtendedComboBoxItem(MyScreen_AvailableWindows.MSW_Chart.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("chart", 28)));
                tmpCmbo.Items.Add(new ExtendedComboBoxItem(MyScreen_AvailableWindows.MSW_DMHistory.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("history", 24)));
                tmpCmbo.Items.Add(new ExtendedComboBoxItem(MyScreen_AvailableWindows.MSW_DepthByOrder.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("depth by order", 27)));
                tmpCmbo.Items.Add(new ExtendedComboBoxItem(MyScreen_AvailableWindows.MSW_DepthByPrice.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("depth by price", 26)));
                tmpCmbo.Items.Add(new ExtendedComboBoxItem(MyScreen_AvailableWindows.MSW_ExchangeTradeNotifier.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("notifier", 25)));
                // Each market-depth entry joins two translated pieces with a single space: the
                // depth kind first, then the market depth text.
                tmpCmbo.Items.Add(new ExtendedComboBoxItem(MyScreen_AvailableWindows.MSW_MarketDepth_Active.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("active", 29) + " " + TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("market depth", 30)));
                tmpCmbo.Items.Add(new ExtendedComboBoxItem(MyScreen_AvailableWindows.MSW_MarketDepth_Board.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("board", 29) + " " + TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("market depth", 31)));
                tmpCmbo.Items.Add(new ExtendedComboBoxItem(MyScreen_AvailableWindows.MSW_MarketDepth_Direct.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("direct", 29) + " " + TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("market depth", 32)));
                tmpCmbo.Items.Add(new ExtendedComboBoxItem(MyScreen_AvailableWindows.MSW_MarketDepth_MarketMaker.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("market maker", 33) + " " + TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("market depth", 34)));
                tmpCmbo.Items.Add(new ExtendedComboBoxItem(MyScreen_AvailableWindows.MSW_MarketDepth_Settled.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("settled", 33) + " " + TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("market depth", 35)));
                tmpCmbo.Items.Add(new ExtendedComboBoxItem(MyScreen_AvailableWindows.MSW_TimeAndSales.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("time & sales", 0)));
                tmpCmbo.Items.Add(new ExtendedComboBoxItem(MyScreen_AvailableWindows.MSW_Watchlist.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("watchlist", 37)));
                // Index 0 is the chart entry, so each combo starts on chart and already has a
                // SelectedItem before SetProperties or GetProperties runs.
                tmpCmbo.SelectedIndexWithoutEvetns = 0;
            }
            finally
            {
                tmpCmbo.ResumeLayout();
            }
        }

        /// <summary>
        /// Gives the six buttons radio-group behavior: it clears IsFocus on all of them, then sets
        /// it on the sender, so after any click only one is set for GetProperties to read. The cast
        /// needs sender to be an InnerButton_HoverImage, which holds because only the six buttons
        /// are wired to this handler. Invalidate requests a repaint of this control.
        /// </summary>
        private void btnDesign_Click(object sender, EventArgs e)
        {
            btnScreen1.IsFocus = false;
            btnScreen2.IsFocus = false;
            btnScreen3.IsFocus = false;
            btnScreen6.IsFocus = false;
            btnScreen4.IsFocus = false;
            btnScreen5.IsFocus = false;
            ((InnerButton_HoverImage)sender).IsFocus = true;
            Invalidate();
        }

        /// <summary>
        /// Copies the stored Properties into the controls. All six buttons are cleared first, so a
        /// MyScreenLayout outside MSL_Design1 to MSL_Design6 leaves none of them set. Each combo is
        /// then scanned for the item whose ItemValue equals the matching MyScreenType name; if
        /// nothing matches, the combo keeps its current selection, which is chart after
        /// FillComboScreens.
        /// </summary>
        public void SetProperties()
        {
            try
            {
                btnScreen1.IsFocus = false;
                btnScreen2.IsFocus = false;
                btnScreen3.IsFocus = false;
                btnScreen6.IsFocus = false;
                btnScreen4.IsFocus = false;
                btnScreen5.IsFocus = false;
                // This mapping mirrors the images set in SetControlsProperties: MSL_Design4
                // selects btnScreen6, MSL_Design5 btnScreen4 and MSL_Design6 btnScreen5.
                switch (Properties.MyScreenLayout)
                {
                    case MyScreen_Layout.MSL_Design1:
                        {
                            btnScreen1.IsFocus = true;
                            break;
                        }

                    case MyScreen_Layout.MSL_Design2:
                        {
                            btnScreen2.IsFocus = true;
                            break;
                        }

                    case MyScreen_Layout.MSL_Design3:
                        {
                            btnScreen3.IsFocus = true;
                            break;
                        }

                    case MyScreen_Layout.MSL_Design4:
                        {
                            btnScreen6.IsFocus = true;
                            break;
                        }

                    case MyScreen_Layout.MSL_Design5:
                        {
                            btnScreen4.IsFocus = true;
                            break;
                        }

                    case MyScreen_Layout.MSL_Design6:
                        {
                            btnScreen5.IsFocus = true;
                            break;
                        }
                }

                // Panes map by position: MyScreenType1 is top-left cbxPan1, Type2 top-right
                // cmbSection3Pan3, Type3 bottom-left cmbSection4Pan4 and Type4 bottom-right
                // cmbSection2Pan2. GetProperties uses the same pairs.
                foreach (ExtendedComboBoxItem item in cbxPan1.Items)
                {
                    if (item.ItemValue == Properties.MyScreenType1.ToString())
                    {
                        // break stops at the first match. A single FillComboScreens call adds one
                        // item per enum name, so there is at most one match.
                        cbxPan1.SelectedItemWithoutEvents = item;
                        break;
                    }
                }

                foreach (ExtendedComboBoxItem item in cmbSection3Pan3.Items)
                {
                    if (item.ItemValue == Properties.MyScreenType2.ToString())
                    {
                        cmbSection3Pan3.SelectedItemWithoutEvents = item;
                        break;
                    }
                }

                foreach (ExtendedComboBoxItem item in cmbSection4Pan4.Items)
                {
                    if (item.ItemValue == Properties.MyScreenType3.ToString())
                    {
                        cmbSection4Pan4.SelectedItemWithoutEvents = item;
                        break;
                    }
                }

                foreach (ExtendedComboBoxItem item in cmbSection2Pan2.Items)
                {
                    if (item.ItemValue == Properties.MyScreenType4.ToString())
                    {
                        cmbSection2Pan2.SelectedItemWithoutEvents = item;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a null Properties, is logged and swallowed. Controls set
                // before the failure keep their new state.
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Writes the current state of the controls back into Properties. The layout checks are
        /// independent ifs, so with no button set MyScreenLayout keeps its old value. If several
        /// buttons were set, the last true check wins, so btnScreen5 gives MSL_Design6.
        /// </summary>
        public void GetProperties()
        {
            try
            {
                if (btnScreen1.IsFocus)
                {
                    Properties.MyScreenLayout = MyScreen_Layout.MSL_Design1;
                }

                if (btnScreen2.IsFocus)
                {
                    Properties.MyScreenLayout = MyScreen_Layout.MSL_Design2;
                }

                if (btnScreen3.IsFocus)
                {
                    Properties.MyScreenLayout = MyScreen_Layout.MSL_Design3;
                }

                if (btnScreen6.IsFocus)
                {
                    Properties.MyScreenLayout = MyScreen_Layout.MSL_Design4;
                }

                if (btnScreen4.IsFocus)
                {
                    Properties.MyScreenLayout = MyScreen_Layout.MSL_Design5;
                }

                if (btnScreen5.IsFocus)
                {
                    Properties.MyScreenLayout = MyScreen_Layout.MSL_Design6;
                }

                // Each pane type is parsed from the selected item's ItemValue, and the four
                // assignments run in order. If a combo had no SelectedItem, the cast yields null
                // and reading ItemValue throws; types written before that point stay written and
                // the later ones are skipped.
                Properties.MyScreenType1 = (MyScreen_AvailableWindows)Enum.Parse(typeof(MyScreen_AvailableWindows), ((ExtendedComboBoxItem)cbxPan1.SelectedItem).ItemValue);
                Properties.MyScreenType2 = (MyScreen_AvailableWindows)Enum.Parse(typeof(MyScreen_AvailableWindows), ((ExtendedComboBoxItem)cmbSection3Pan3.SelectedItem).ItemValue);
                Properties.MyScreenType3 = (MyScreen_AvailableWindows)Enum.Parse(typeof(MyScreen_AvailableWindows), ((ExtendedComboBoxItem)cmbSection4Pan4.SelectedItem).ItemValue);
                Properties.MyScreenType4 = (MyScreen_AvailableWindows)Enum.Parse(typeof(MyScreen_AvailableWindows), ((ExtendedComboBoxItem)cmbSection2Pan2.SelectedItem).ItemValue);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller gets no signal that Properties
                // may be only partly updated.
                ServerLogger.Instance.LogError(ex);
            }
        }
    }
}
