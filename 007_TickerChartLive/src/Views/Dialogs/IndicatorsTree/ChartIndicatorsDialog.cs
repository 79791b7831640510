/*
 * Shows a fixed-size dialog for choosing chart indicators: a search box along the top, five
 * category buttons down one side, and a list of indicator rows built from ChartIndicatorsService
 * in the remaining area. Setting SelectedCategory recolours the buttons and calls FillIndicators,
 * which rebuilds the list either from a name search or from the chosen category; typing in the
 * search box sets the category to None so the search branch wins. Filling is held back until the
 * Load event, so the constructor's first Favourite selection only colours a button. Clicking a row
 * checks authorization and passes the indicator's name with parameters to the chart screen given
 * to the constructor, while a row's favourite toggle edits the favourites and rebuilds the list,
 * scaling the scroll offset to the new list height. All positions are computed by hand for
 * left-to-right and mirrored once when GlobalFlags.IsArabic is set.
 */
using Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls.Forms;
using FenvoVo.Forms;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive;
using TickerChartLive.Services;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ChartIndicators;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ChartIndicators;
using TickerChartLive.Views.Screens.Chart;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.IndicatorsTree
{
    public class ChartIndicatorsDialog : FlatDialog
    {
        /// <summary>
        /// Chart screen supplied by the caller; chosen indicators are added to its chart control,
        /// and it opens the indicator builder when the empty My Scripts view's button is clicked.
        /// </summary>
        ChartScreen myChart;
        Panel pnlTop;
        PictureBox picSearch;
        CustomTextBox txtSearch;
        Panel pnlLeft;
        CustomTextButton btnFavourite;
        CustomTextButton btnCustomIndicators;
        CustomTextButton btnTechnicals;
        CustomTextButton btnFinancials;
        CustomTextButton btnComparisons;
        Panel pnlRight;
        /// <summary>
        /// Sub-category strip shown only while Technicals is selected; its SelectedCategory decides
        /// which technical indicators FillIndicators asks the service for.
        /// </summary>
        TechnicalIndicatorCategoriesControl cntSelectedTechnicalIndicatorCategory;
        /// <summary>
        /// Report-type strip shown only while Financials is selected; its SelectedReportType is
        /// passed to the service when filling financial indicators.
        /// </summary>
        FinancialIndicatorCategoriesControl cntFinanicalsCategory;
        /// <summary>
        /// Holds the indicator rows; every fill clears it and adds new children, and the favourite
        /// handler measures the list from its first and last child.
        /// </summary>
        CustomPanel pnlIndicators;
        /// <summary>
        /// Stays false until the first key press in the search box, so text changes made by code
        /// before then, such as setting the prompt text, do not start a search; nothing in this
        /// class sets it back to false.
        /// </summary>
        bool canRaiseStringChanged;
        /// <summary>
        /// True from construction until Load; while true FillIndicators returns at once, so no list
        /// is built before the dialog is shown.
        /// </summary>
        bool isFirstTimeToFillIndicators;

        string _SearchKeyWord;
        /// <summary>
        /// Trimmed text from the search box, or null after any category button click or
        /// sub-category change. When it is non-empty and differs from the translated prompt text,
        /// FillIndicators searches by name and ignores the category.
        /// </summary>
        public string SearchKeyWord
        {
            get { return _SearchKeyWord; }
            set { _SearchKeyWord = value; }
        }
        
        ChartIndicatorCategory _SelectedCategory;
        /// <summary>
        /// The setter has no equality check: every assignment recolours the buttons, resets the
        /// matching sub-category strip and refills the list, so callers that must not rebuild an
        /// unchanged view check for equality first, as the button click handlers do. None
        /// highlights no button and is used while searching.
        /// </summary>
        public ChartIndicatorCategory SelectedCategory
        {
            get { return _SelectedCategory; }
            set
            {
                _SelectedCategory = value;

                // All five buttons go back to the idle colour first so that at most one keeps the
                // selected colour after the switch below.
                btnFavourite.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Idle_BackColor;
                btnCustomIndicators.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Idle_BackColor;
                btnTechnicals.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Idle_BackColor;
                btnFinancials.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Idle_BackColor;
                btnComparisons.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Idle_BackColor;

                switch (_SelectedCategory)
                {
                    case ChartIndicatorCategory.Favourite:
                        btnFavourite.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Selected_BackColor;
                        break;
                    case ChartIndicatorCategory.MyScripts:
                        btnCustomIndicators.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Selected_BackColor;
                        break;
                    case ChartIndicatorCategory.Technicals:
                        btnTechnicals.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Selected_BackColor;
                        // Reset runs on every switch to Technicals, before FillIndicators reads
                        // the strip's SelectedCategory for the service call.
                        this.cntSelectedTechnicalIndicatorCategory.Reset();
                        break;
                    case ChartIndicatorCategory.Financials:
                        btnFinancials.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Selected_BackColor;
                        // Reset likewise runs before FillIndicators reads the strip's
                        // SelectedReportType.
                        this.cntFinanicalsCategory.Reset();
                        break;
                    case ChartIndicatorCategory.Comparisons:
                        btnComparisons.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Selected_BackColor;
                        break;
                }

                pnlLeft.Invalidate();

                // Before Load this returns immediately because isFirstTimeToFillIndicators is
                // still true.
                FillIndicators();
            }
        }
        
        /// <summary>
        /// Write-only entry point for opening the dialog on a given technical sub-category: it
        /// first switches to Technicals if needed, which resets the strip and fills the list, and
        /// then sets the strip's value. Any further refill comes from the strip's
        /// TechnicalIndicatorCategoryChanged event, which is wired to
        /// cntSelectedTechnicalIndicatorCategory_SelectedCategoryChanged.
        /// </summary>
        public ChartTechnicalIndicatorCategory TechnicalIndicatorCategory
        {
            set
            {
                if (this.SelectedCategory != ChartIndicatorCategory.Technicals)
                {
                    this.SelectedCategory = ChartIndicatorCategory.Technicals;
                }

                this.cntSelectedTechnicalIndicatorCategory.SelectedCategory = value;
            }
        }

        #region Ctor
        /// <summary>
        /// Order matters: the fixed size from InitializeComponent must exist before InitDesigner
        /// computes positions from Width and Height, BackColor must be set before InitDesigner
        /// copies it into the search box, and UpdateLayout may only mirror positions that already
        /// exist.
        /// </summary>
        public ChartIndicatorsDialog(ChartScreen chart)
        {
            // The backing field is written directly because the buttons do not exist yet and the
            // property setter would touch them.
            this._SelectedCategory = ChartIndicatorCategory.None;
            this.isFirstTimeToFillIndicators = true;
            this.TitleBackColor = Color.Transparent;
            this.TitleHeight = 60;
            this.TitleLeftRightPadding = 20;
            this.TitleFont = ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont;
            this.ShowTiltleBorder = true;
            this.BackColor = ObtaRia.Main.CurrentTheme.GroupBox_CustomBackColor;            
            this.myChart = chart;
            InitializeComponent();
            InitDesigner();
            SetTextTranslation();
            UpdateLayout();
            // The buttons exist now, so the setter can run; it colours the Favourite button, but
            // FillIndicators still returns early until Load clears the first-time flag.
            this.SelectedCategory = ChartIndicatorCategory.Favourite;
            this.Load += ChartIndicatorsDialog_Load;
        }
        
        /// <summary>
        /// Builds every child control in code with absolute coordinates derived from the dialog
        /// size. With a 840 by 500 size, pnlTop sits at y 61 (TitleHeight 60 plus 1) and is 40
        /// high, pnlLeft starts at y 101, is 180 wide and 395 high (500 - 101 - 4), and the 45-high
        /// buttons stack from y 4 at 4, 49, 94, 139 and 184.
        /// </summary>
        private void InitDesigner()
        {
            this.pnlTop = new Panel();
            this.picSearch = new PictureBox();
            this.txtSearch = new CustomTextBox();
            this.pnlLeft = new Panel();
            this.btnFavourite = new CustomTextButton();
            this.btnCustomIndicators = new CustomTextButton();
            this.btnTechnicals = new CustomTextButton();
            this.btnFinancials = new CustomTextButton();
            this.btnComparisons = new CustomTextButton();
            this.pnlRight = new Panel();
            this.cntSelectedTechnicalIndicatorCategory = new TechnicalIndicatorCategoriesControl();
            this.cntFinanicalsCategory = new FinancialIndicatorCategoriesControl();
            this.pnlIndicators = new CustomPanel();

            // Layout is suspended while controls are added and positioned, and resumed without an
            // immediate layout pass at the end.
            this.SuspendLayout();

            this.picSearch.Location = new Point(20, 0);
            this.picSearch.Size = new Size(16, 40);
            this.picSearch.BackColor = Color.Transparent;
            this.picSearch.CausesValidation = false;
            this.picSearch.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picSearch.BorderStyle = BorderStyle.None;
            this.picSearch.TabStop = false;
            this.picSearch.Image = ObtaRia.Main.CurrentTheme.AutoCompleteTextBox_SearchImage;

            // The text box fills the rest of the top row: picSearch ends at x 36, so with width
            // 840 the box is 794 wide and starts at x 41, 8 pixels down in the 40-high row.
            this.txtSearch.Size = new Size(this.Width - this.picSearch.Right - 10, 24);
            this.txtSearch.Location = new Point(this.picSearch.Right + 5, 8);
            this.txtSearch.NonResizableFont = true;
            this.txtSearch.TabIndex = 0;
            this.txtSearch.BackColor = Color.Transparent;            
            this.txtSearch.TextBox_BorderColor = Color.Transparent;
            this.txtSearch.TextBox_FocusBorderColor = Color.Transparent;
            this.txtSearch.TextBoxBackColor = Color.Transparent;
            // The inner text box and its text colours copy the dialog BackColor assigned in the
            // constructor, which is why that assignment comes before InitDesigner.
            this.txtSearch.InnerTextBox.BackColor = this.BackColor;
            this.txtSearch.CustomTextBackColor = this.BackColor;
            this.txtSearch.CustomTextBackColorMouseHover = this.BackColor;
            this.txtSearch.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            // TextChanged starts a search only after canRaiseStringChanged has been set by the
            // KeyPress handler wired next.
            this.txtSearch.TextBox_TextChanged += new EventHandler(txtSearch_TextBox_TextChanged);
            this.txtSearch.TextBox_KeyPress += txtSearch_KeyPress;

            this.pnlTop.Location = new Point(0, this.TitleHeight + 1);
            this.pnlTop.Size = new Size(this.Width, 40);
            this.pnlTop.BackColor = Color.Transparent;
            this.pnlTop.Paint += pnlTop_Paint;            
            this.pnlTop.Controls.Add(this.picSearch);
            this.pnlTop.Controls.Add(this.txtSearch);

            this.pnlLeft.Location = new Point(0, this.pnlTop.Bottom);
            this.pnlLeft.Size = new Size(180, this.Height - this.pnlLeft.Top - 4);
            this.pnlLeft.BackColor = Color.Transparent;
            this.pnlLeft.BorderStyle = BorderStyle.None;
            this.pnlLeft.Paint += pnlLeft_Paint;

            this.pnlLeft.Controls.Add(this.btnFavourite);
            this.pnlLeft.Controls.Add(this.btnCustomIndicators);
            this.pnlLeft.Controls.Add(this.btnTechnicals);
            this.pnlLeft.Controls.Add(this.btnFinancials);
            this.pnlLeft.Controls.Add(this.btnComparisons);

            this.btnFavourite.ButtonImage = ObtaRia.Main.CurrentTheme.ChartIndicators_Favourite_Category;
            this.btnFavourite.ButtonImageHover = ObtaRia.Main.CurrentTheme.ChartIndicators_Favourite_Category;
            // Each later button is placed at the previous one's Bottom, so changing this button's
            // position or height shifts the whole column.
            this.btnFavourite.Location = new Point(1, 4);
            this.btnFavourite.Size = new Size(this.pnlLeft.Width - 3, 45);
            this.btnFavourite.BackColor = Color.Transparent;
            this.btnFavourite.NonResizableFont = true;
            this.btnFavourite.ButtonForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.btnFavourite.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.btnFavourite.MouseEnter += new EventHandler(BtnFavourite_MouseEnter);
            this.btnFavourite.MouseLeave += new EventHandler(BtnFavourite_MouseLeave);
            this.btnFavourite.ButtonClicked += new CustomTextButton.ButtonClickedEventHandler(BtnFavourite_ButtonClicked);            
            this.btnFavourite.XPadding = 20;

            this.btnCustomIndicators.ButtonImage = ObtaRia.Main.CurrentTheme.ChartIndicators_CustomInidcators_Category;
            this.btnCustomIndicators.ButtonImageHover = ObtaRia.Main.CurrentTheme.ChartIndicators_CustomInidcators_Category;
            // Same width, height and left edge as the Favourite button, directly beneath it.
            this.btnCustomIndicators.Location = new Point(this.btnFavourite.Left, this.btnFavourite.Bottom);
            this.btnCustomIndicators.Size = this.btnFavourite.Size;
            this.btnCustomIndicators.BackColor = Color.Transparent;
            this.btnCustomIndicators.NonResizableFont = true;
            this.btnCustomIndicators.ButtonForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.btnCustomIndicators.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.btnCustomIndicators.MouseEnter += new EventHandler(BtnCustomIndicators_MouseEnter);
            this.btnCustomIndicators.MouseLeave += new EventHandler(BtnCustomIndicators_MouseLeave);
            this.btnCustomIndicators.ButtonClicked += new CustomTextButton.ButtonClickedEventHandler(BtnCustomIndicators_ButtonClicked);
            this.btnCustomIndicators.XPadding = 20;

            this.btnTechnicals.ButtonImage = ObtaRia.Main.CurrentTheme.ChartIndicators_TechnicalIndicators_Category;
            this.btnTechnicals.ButtonImageHover = ObtaRia.Main.CurrentTheme.ChartIndicators_TechnicalIndicators_Category;
            this.btnTechnicals.Location = new Point(this.btnFavourite.Left, this.btnCustomIndicators.Bottom);
            this.btnTechnicals.Size = this.btnFavourite.Size;
            this.btnTechnicals.BackColor = Color.Transparent;
            this.btnTechnicals.NonResizableFont = true;
            this.btnTechnicals.ButtonForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.btnTechnicals.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.btnTechnicals.MouseEnter += new EventHandler(BtnTechnicals_MouseEnter);
            this.btnTechnicals.MouseLeave += new EventHandler(BtnTechnicals_MouseLeave);
            this.btnTechnicals.ButtonClicked += new CustomTextButton.ButtonClickedEventHandler(BtnTechnicals_ButtonClicked);
            this.btnTechnicals.XPadding = 20;

            this.btnFinancials.ButtonImage = ObtaRia.Main.CurrentTheme.ChartIndicators_FinincialsIndicators_Category;
            this.btnFinancials.ButtonImageHover = ObtaRia.Main.CurrentTheme.ChartIndicators_FinincialsIndicators_Category;
            this.btnFinancials.Location = new Point(this.btnFavourite.Left, this.btnTechnicals.Bottom);
            this.btnFinancials.Size = this.btnFavourite.Size;
            this.btnFinancials.BackColor = Color.Transparent;
            this.btnFinancials.NonResizableFont = true;
            this.btnFinancials.ButtonForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.btnFinancials.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.btnFinancials.MouseEnter += new EventHandler(BtnFinancials_MouseEnter);
            this.btnFinancials.MouseLeave += new EventHandler(BtnFinancials_MouseLeave);
            this.btnFinancials.ButtonClicked += new CustomTextButton.ButtonClickedEventHandler(BtnFinancials_ButtonClicked);
            this.btnFinancials.XPadding = 20;

            this.btnComparisons.ButtonImage = ObtaRia.Main.CurrentTheme.ChartIndicators_ComparisonsIndicators_Category;
            this.btnComparisons.ButtonImageHover = ObtaRia.Main.CurrentTheme.ChartIndicators_ComparisonsIndicators_Category;
            this.btnComparisons.Location = new Point(this.btnFavourite.Left, this.btnFinancials.Bottom);
            this.btnComparisons.Size = this.btnFavourite.Size;
            this.btnComparisons.BackColor = Color.Transparent;
            this.btnComparisons.NonResizableFont = true;
            this.btnComparisons.ButtonForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.btnComparisons.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.btnComparisons.MouseEnter += new EventHandler(BtnComparisons_MouseEnter);
            this.btnComparisons.MouseLeave += new EventHandler(BtnComparisons_MouseLeave);
            this.btnComparisons.ButtonClicked += new CustomTextButton.ButtonClickedEventHandler(BtnComparisons_ButtonClicked);
            this.btnComparisons.XPadding = 20;

            // The right panel starts one pixel before pnlLeft's right edge, overlapping it by one
            // pixel; with width 840 it is 659 wide (840 - 180 - 1) at x 179.
            this.pnlRight.Location = new Point(this.pnlLeft.Right - 1, this.pnlLeft.Top);
            this.pnlRight.Size = new Size(this.Width - this.pnlLeft.Right - 1, this.pnlLeft.Height);
            this.pnlRight.BackColor = Color.Transparent;
            // Docking runs from the back of the z-order to the front, so the two Top strips, added
            // later, dock first and pnlIndicators, added first, fills whatever space the visible
            // strip leaves.
            this.pnlRight.Controls.Add(this.pnlIndicators);
            this.pnlRight.Controls.Add(this.cntSelectedTechnicalIndicatorCategory);
            this.pnlRight.Controls.Add(this.cntFinanicalsCategory);

            this.cntSelectedTechnicalIndicatorCategory.Dock = DockStyle.Top;
            this.cntSelectedTechnicalIndicatorCategory.Size = new Size(this.pnlRight.Width, 35);
            // Both strips start hidden; FillIndicators shows the one matching the selected
            // category.
            this.cntSelectedTechnicalIndicatorCategory.TechnicalIndicatorCategoryChanged += cntSelectedTechnicalIndicatorCategory_SelectedCategoryChanged;
            this.cntSelectedTechnicalIndicatorCategory.Visible = false;

            this.cntFinanicalsCategory.Dock = DockStyle.Top;
            this.cntFinanicalsCategory.Size = new Size(this.pnlRight.Width, 35);
            // The report-type strip shares the technical strip's handler, since both only need the
            // search cleared and the list rebuilt.
            this.cntFinanicalsCategory.FinancialStatementReportTypeChanged += cntSelectedTechnicalIndicatorCategory_SelectedCategoryChanged;
            this.cntFinanicalsCategory.Visible = false;

            this.pnlIndicators.Dock = DockStyle.Fill;

            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlRight);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// The "Search Indicators" prompt set here is also compared in FillIndicators, so both
        /// calls must use the same text and number or the prompt itself would be searched for.
        /// </summary>
        private void SetTextTranslation()
        {
            this.Text = TcTextTranslation.ArabizingFormText("Indicators", 0);
            this.txtSearch.DefaultText = TcTextTranslation.ArabizingFormText("Search Indicators", 1);
            this.btnFavourite.ButtonText = ChartIndicatorsService.Instance.GetCategoryTranslatedText(ChartIndicatorCategory.Favourite);
            this.btnCustomIndicators.ButtonText = ChartIndicatorsService.Instance.GetCategoryTranslatedText(ChartIndicatorCategory.MyScripts);
            this.btnTechnicals.ButtonText = ChartIndicatorsService.Instance.GetCategoryTranslatedText(ChartIndicatorCategory.Technicals);
            this.btnFinancials.ButtonText = ChartIndicatorsService.Instance.GetCategoryTranslatedText(ChartIndicatorCategory.Financials);
            this.btnComparisons.ButtonText = ChartIndicatorsService.Instance.GetCategoryTranslatedText(ChartIndicatorCategory.Comparisons);
        }

        /// <summary>
        /// Mirrors horizontal positions for right-to-left use with newX = parentWidth - width -
        /// oldX; for example picSearch at x 20, 16 wide in an 840-wide row, moves to x 804.
        /// Applying it twice would flip everything back, so it must run exactly once, after
        /// InitDesigner.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            this.picSearch.Location = new Point(this.pnlTop.Width - this.picSearch.Width - this.picSearch.Location.X, this.picSearch.Location.Y);
            this.txtSearch.Location = new Point(this.pnlTop.Width - this.txtSearch.Width - this.txtSearch.Location.X, this.txtSearch.Location.Y);
            this.pnlLeft.Location = new Point(this.Width - this.pnlLeft.Width - this.pnlLeft.Location.X, this.pnlLeft.Location.Y);
            this.pnlRight.Location = new Point(this.Width - this.pnlRight.Width - this.pnlRight.Location.X, this.pnlRight.Location.Y);
            this.cntSelectedTechnicalIndicatorCategory.Location = new Point(this.pnlRight.Width - this.cntSelectedTechnicalIndicatorCategory.Width - this.cntSelectedTechnicalIndicatorCategory.Location.X, this.cntSelectedTechnicalIndicatorCategory.Location.Y);
            this.cntFinanicalsCategory.Location = new Point(this.pnlRight.Width - this.cntFinanicalsCategory.Width - this.cntFinanicalsCategory.Location.X, this.cntFinanicalsCategory.Location.Y);
        }
        #endregion

        #region Events
        /// <summary>
        /// Hover colouring is skipped for the selected button so its selected colour is not
        /// overwritten; the same pattern repeats for all five buttons.
        /// </summary>
        void BtnFavourite_MouseEnter(object sender, EventArgs e)
        {
            if (this.SelectedCategory == ChartIndicatorCategory.Favourite)
                return;

            this.btnFavourite.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Hover_BackColor;
            this.btnFavourite.Invalidate();
        }

        void BtnFavourite_MouseLeave(object sender, EventArgs e)
        {
            if (this.SelectedCategory == ChartIndicatorCategory.Favourite)
                return;

            this.btnFavourite.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Idle_BackColor;
            this.btnFavourite.Invalidate();
        }

        /// <summary>
        /// Clicking the already selected category does nothing, which avoids a needless rebuild
        /// because the SelectedCategory setter always refills.
        /// </summary>
        void BtnFavourite_ButtonClicked(object sender, EventArgs e)
        {
            if (this.SelectedCategory == ChartIndicatorCategory.Favourite)
                return;

            // The search keyword is cleared before switching so FillIndicators takes the category
            // branch instead of the search branch.
            this.SearchKeyWord = null;
            this.SelectedCategory = ChartIndicatorCategory.Favourite;
        }

        void BtnCustomIndicators_MouseEnter(object sender, EventArgs e)
        {
            if (this.SelectedCategory == ChartIndicatorCategory.MyScripts)
                return;

            this.btnCustomIndicators.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Hover_BackColor;
            this.btnCustomIndicators.Invalidate();
        }

        void BtnCustomIndicators_MouseLeave(object sender, EventArgs e)
        {
            if (this.SelectedCategory == ChartIndicatorCategory.MyScripts)
                return;

            this.btnCustomIndicators.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Idle_BackColor;
            this.btnCustomIndicators.Invalidate();
        }

        void BtnCustomIndicators_ButtonClicked(object sender, EventArgs e)
        {
            if (this.SelectedCategory == ChartIndicatorCategory.MyScripts)
                return;

            this.SearchKeyWord = null;
            this.SelectedCategory = ChartIndicatorCategory.MyScripts;
        }

        void BtnTechnicals_MouseEnter(object sender, EventArgs e)
        {
            if (this.SelectedCategory == ChartIndicatorCategory.Technicals)
                return;

            this.btnTechnicals.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Hover_BackColor;
            this.btnTechnicals.Invalidate();
        }

        void BtnTechnicals_MouseLeave(object sender, EventArgs e)
        {
            if (this.SelectedCategory == ChartIndicatorCategory.Technicals)
                return;

            this.btnTechnicals.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Idle_BackColor;
            this.btnTechnicals.Invalidate();
        }

        void BtnTechnicals_ButtonClicked(object sender, EventArgs e)
        {
            if (this.SelectedCategory == ChartIndicatorCategory.Technicals)
                return;

            this.SearchKeyWord = null;
            this.SelectedCategory = ChartIndicatorCategory.Technicals;
        }

        void BtnFinancials_MouseEnter(object sender, EventArgs e)
        {
            if (this.SelectedCategory == ChartIndicatorCategory.Financials)
                return;

            this.btnFinancials.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Hover_BackColor;
            this.btnFinancials.Invalidate();
        }

        void BtnFinancials_MouseLeave(object sender, EventArgs e)
        {
            if (this.SelectedCategory == ChartIndicatorCategory.Financials)
                return;

            this.btnFinancials.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Idle_BackColor;
            this.btnFinancials.Invalidate();
        }

        void BtnFinancials_ButtonClicked(object sender, EventArgs e)
        {
            if (this.SelectedCategory == ChartIndicatorCategory.Financials)
                return;

            this.SearchKeyWord = null;
            this.SelectedCategory = ChartIndicatorCategory.Financials;
        }

        void BtnComparisons_MouseEnter(object sender, EventArgs e)
        {
            if (this.SelectedCategory == ChartIndicatorCategory.Comparisons)
                return;

            this.btnComparisons.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Hover_BackColor;
            this.btnComparisons.Invalidate();
        }

        void BtnComparisons_MouseLeave(object sender, EventArgs e)
        {
            if (this.SelectedCategory == ChartIndicatorCategory.Comparisons)
                return;

            this.btnComparisons.BackColor = ObtaRia.Main.CurrentTheme.ChartIndicators_Category_Idle_BackColor;
            this.btnComparisons.Invalidate();
        }

        void BtnComparisons_ButtonClicked(object sender, EventArgs e)
        {
            if (this.SelectedCategory == ChartIndicatorCategory.Comparisons)
                return;

            this.SearchKeyWord = null;
            this.SelectedCategory = ChartIndicatorCategory.Comparisons;
        }

        /// <summary>
        /// Shared by both sub-category strips: any change there drops the search keyword and
        /// rebuilds the list for the current category.
        /// </summary>
        void cntSelectedTechnicalIndicatorCategory_SelectedCategoryChanged(object sender, EventArgs e)
        {
            this.SearchKeyWord = null;
            FillIndicators();
        }

        void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks that the user has typed, which lets the TextChanged handler start searching
            // from now on.
            canRaiseStringChanged = true;
        }

        /// <summary>
        /// Every text change once the user has typed rebuilds the list, because the setter refills
        /// even when the category is already None. If the text is emptied, SearchKeyWord becomes an
        /// empty string and the None category falls to the default branch, which shows favourites
        /// with no button highlighted.
        /// </summary>
        void txtSearch_TextBox_TextChanged(object sender, EventArgs e)
        {
            if (!canRaiseStringChanged)
                return;

            this.SearchKeyWord = this.txtSearch.Text.Trim();
            this.SelectedCategory = ChartIndicatorCategory.None;
        }
       
        /// <summary>
        /// Rebuilds pnlIndicators for the current search keyword or category. The update is wrapped
        /// in beginUpdate and endUpdate with a finally block so that the early returns for empty My
        /// Scripts and empty favourites still end the update on pnlRight.
        /// </summary>
        private void FillIndicators()
        {
            if (this.isFirstTimeToFillIndicators)
                return;
            
            Common.DrawingUtils.beginUpdate(this.pnlRight);

            try
            {
                // Only the strip that belongs to the selected category is shown; in search mode
                // (None) both are hidden.
                this.cntSelectedTechnicalIndicatorCategory.Visible = this.SelectedCategory == ChartIndicatorCategory.Technicals;
                this.cntFinanicalsCategory.Visible = this.SelectedCategory == ChartIndicatorCategory.Financials;
                this.pnlIndicators.Controls.Clear();
                var indicators = new List<ChartIndicatorInfo>();

                // A non-empty keyword equal to the translated prompt text is treated as no search,
                // so a box showing its prompt does not search for the prompt words.
                if (!string.IsNullOrEmpty(this.SearchKeyWord) && this.SearchKeyWord != TcTextTranslation.ArabizingFormText("Search Indicators", 1))
                {
                    indicators = ChartIndicatorsService.Instance.SearchForIndicatorByName(this.SearchKeyWord);
                }
                else
                {
                    switch (this.SelectedCategory)
                    {
                        case ChartIndicatorCategory.MyScripts:
                            indicators = ChartIndicatorsService.Instance.GetCustomIndicators();
                            // With no custom scripts, a message and an "Add with Script" button
                            // are shown instead of rows. The label is 470 wide (400 in Arabic), so
                            // the button sits at x 495 (20 + 470 + 5), two pixels above the
                            // label's top.
                            if (indicators.Count == 0)
                            {
                                CustomLabel lblMsg = new CustomLabel();
                                lblMsg.Location = new Point(20, 20);
                                lblMsg.Size = new Size(Common.GlobalFlags.IsArabic ? 400 : 470, 21);
                                lblMsg.BackColor = Color.Transparent;
                                lblMsg.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
                                lblMsg.Text = TcTextTranslation.ArabizingFormText("You have not imported any Custom Scripts. Please go to the Add with Script button to get started.", 25);
                                this.pnlIndicators.Controls.Add(lblMsg);

                                CustomFlatButton btnAddCustomIndicator = new CustomFlatButton();
                                btnAddCustomIndicator.Text = TcTextTranslation.ArabizingFormText("Add with Script", 26);
                                btnAddCustomIndicator.Location = new Point(lblMsg.Right + 5, lblMsg.Top - 2);
                                btnAddCustomIndicator.Size = new Size(75, 22);
                                btnAddCustomIndicator.NonResizableFont = true;
                                btnAddCustomIndicator.Click += BtnAddCustomIndicator_Click;
                                this.pnlIndicators.Controls.Add(btnAddCustomIndicator);

                                // In Arabic both controls are mirrored inside pnlIndicators with
                                // the same formula as UpdateLayout; the button's pre-mirror x of
                                // 425 (20 + 400 + 5) becomes pnlIndicators.Width - 75 - 425.
                                if (Common.GlobalFlags.IsArabic)
                                {
                                    lblMsg.Location = new Point(this.pnlIndicators.Width - lblMsg.Width - lblMsg.Location.X,
                                        lblMsg.Location.Y);
                                    btnAddCustomIndicator.Location = new Point(this.pnlIndicators.Width - btnAddCustomIndicator.Width - btnAddCustomIndicator.Location.X,
                                        btnAddCustomIndicator.Location.Y);
                                }

                                // Returning here skips row building; the finally block still ends
                                // the update.
                                return;
                            }
                            break;
                        case ChartIndicatorCategory.Technicals:
                            indicators = ChartIndicatorsService.Instance.GetTechnicalIndicators(this.cntSelectedTechnicalIndicatorCategory.SelectedCategory);
                            break;
                        case ChartIndicatorCategory.Financials:
                            indicators = ChartIndicatorsService.Instance.GetFinancialIndicators(this.cntFinanicalsCategory.SelectedReportType);
                            break;
                        case ChartIndicatorCategory.Comparisons:
                            indicators = ChartIndicatorsService.Instance.GetComparisonIndicators();
                            break;
                        // The default branch covers Favourite and also None, so searching with an
                        // empty keyword shows favourites.
                        default:
                            indicators = ChartIndicatorsService.Instance.GetFavoriteIndicators();
                            if (indicators.Count == 0)
                            {
                                CustomLabel lblMsg = new CustomLabel();
                                lblMsg.Location = new Point(20, 20);
                                // The empty-favourites message spans the panel width minus 20
                                // pixels margin on each side.
                                lblMsg.Size = new Size(this.pnlIndicators.Width - 40, 22);
                                lblMsg.BackColor = Color.Transparent;
                                lblMsg.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
                                lblMsg.Text = TcTextTranslation.ArabizingFormText("You have no favourites at the moment. Please consult our Help section for more information regarding use of this panel.", 27);
                                this.pnlIndicators.Controls.Add(lblMsg);
                                return;
                            }
                            break;
                    }
                }

                // Rows are 30 high starting at y 5, so 13 rows end at y 395 and 11 at y 335. More
                // rows than those counts means the width of the vertical scrollbar is left free;
                // the lower count applies when a 35-high strip takes space above the list.
                bool needToPreserveScrollbarWidth = indicators.Count > 13;
                if (this.SelectedCategory == ChartIndicatorCategory.Technicals || this.SelectedCategory == ChartIndicatorCategory.Financials)
                    needToPreserveScrollbarWidth = indicators.Count > 11;

                List<ChartIndicatorsIndicatorControl> indicatorControls = new List<ChartIndicatorsIndicatorControl>();
                for (int i = 0; i < indicators.Count; i++)
                {
                    indicatorControls.Add(AddIndicator(indicators[i], needToPreserveScrollbarWidth, i));
                }
                // Rows are collected first and added in one AddRange call instead of one Add per
                // row.
                this.pnlIndicators.Controls.AddRange(indicatorControls.ToArray());
            } finally {
                Common.DrawingUtils.endUpdate(this.pnlRight);
            }
        }

        void ChartIndicatorsDialog_Load(object sender, EventArgs e)
        {
            // The flag is cleared only here, so the first real fill happens once the dialog loads,
            // using whatever category and sub-category were set before showing it.
            this.isFirstTimeToFillIndicators = false;
            FillIndicators();
        }

        /// <summary>
        /// The dialog is hidden at once via zero opacity, closed with Cancel, and only then asks
        /// the chart screen to open the indicator builder with an empty name.
        /// </summary>
        void BtnAddCustomIndicator_Click(object sender, EventArgs e)
        {
            this.Opacity = 0;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
            this.myChart.OpenIndicatorBuilderScreen(this.myChart, string.Empty, true);
        }

        /// <summary>
        /// Creates one row but does not add it to the panel; FillIndicators adds all rows together.
        /// Width is the panel width minus 11, or minus the scrollbar width plus 11 when a scrollbar
        /// is expected, and row i sits at y 5 + i * 30, so index 3 is at y 95.
        /// </summary>
        ChartIndicatorsIndicatorControl AddIndicator(ChartIndicatorInfo indicatorInfo, bool needToPreserveVScollbarWidth, int index)
        {
            ChartIndicatorsIndicatorControl ctrlIndicator = new ChartIndicatorsIndicatorControl(indicatorInfo);
            // The favourite flag is read from the service when the row is built, and rows are
            // rebuilt after each toggle so the flag is refreshed.
            ctrlIndicator.IsFavorite = ChartIndicatorsService.Instance.IsFavoriteIndicator(indicatorInfo);
            ctrlIndicator.FavoriteIndicatorsChanged += ChartIndicatorsIndicatorControl_FavoriteIndicatorsChanged;
            ctrlIndicator.IndicatorClicked += ChartIndicators_IndicatorClicked;
            ctrlIndicator.Size = new Size(this.pnlIndicators.Width - (!needToPreserveVScollbarWidth ? 11 : this.pnlIndicators.VerticalScroll.Width + 11), 30);
            ctrlIndicator.Location = new Point(6, 5 + (index * 30));
            return ctrlIndicator;
        }

        /// <summary>
        /// Runs when a row is clicked; the dialog stays open, so several indicators can be added in
        /// turn.
        /// </summary>
        void ChartIndicators_IndicatorClicked(object sender, ChartIndicatorClickedEventArgs e)
        {
            string indicatorNameWithParams = e.IndicatorInfo.NameWithParam;
            // Only the FeatureType item of the tuple returned by IsAuthorizedIndicator is used;
            // authorization itself is decided by AuthorizationService below.
            FeatureType feature = ChartIndicatorsService.Instance.IsAuthorizedIndicator(indicatorNameWithParams).Item2;
            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(feature, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(feature, this, reason);
                return;
            }
            // The symbols comparison indicator is refused with an error message unless the chart
            // interval is Daily.
            if (e.IndicatorInfo.Name == "SymbolsComparison" && myChart.CompanyInterval != TickerChartLive_Properties.EnumIntervals.Daily)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Indicators", 0), "", TcTextTranslation.ArabizingFormText("Comparison does not support other than Daily time base", 304)), this, false);
                return;
            }
            // When the click carries tag information, its name with parameters replaces the row's
            // own one before the indicator is added to the chart.
            if (e.IndicatorTagInfo != null)
            {
                indicatorNameWithParams = e.IndicatorTagInfo.NameWithParam;
            }
            this.myChart.tickerChartControl.TickerChartControl_Indicators.AddIndicatorDetectAreaAndShowPropertiesWindows(indicatorNameWithParams);
        }

        /// <summary>
        /// Toggles the favourite state according to the service's current state, not the row's
        /// IsFavorite flag, then rebuilds the list and scales the scroll offset by the ratio of new
        /// to old list span.
        /// </summary>
        void ChartIndicatorsIndicatorControl_FavoriteIndicatorsChanged(object sender, ChartIndicatorClickedEventArgs e)
        {
            if (ChartIndicatorsService.Instance.IsFavoriteIndicator(e.IndicatorInfo))
            {
                ChartIndicatorsService.Instance.RemoveIndicatorFromFavorite(e.IndicatorInfo);
            }
            else
            {
                // Removal takes the whole info object while adding takes only its Name.
                ChartIndicatorsService.Instance.AddIndicatorToFavorite(e.IndicatorInfo.Name);
            }
            
            // Despite its name this holds the raw scroll value, not a percentage; the proportional
            // scaling happens below.
            double percentScroll = this.pnlIndicators.VerticalScroll.Value;
            // The list span is the distance between the first and last child's y positions; with
            // 11 rows at y 5 to 305 it is 300.
            double oldHeight = Math.Abs(this.pnlIndicators.Controls[this.pnlIndicators.Controls.Count - 1].Location.Y - this.pnlIndicators.Controls[0].Location.Y);
            this.FillIndicators();
            double newHeight = Math.Abs(this.pnlIndicators.Controls[this.pnlIndicators.Controls.Count - 1].Location.Y - this.pnlIndicators.Controls[0].Location.Y);

            // A span of 0 (a single child) would divide by zero, so the scroll position is left as
            // it is. For example value 120, old span 300 and new span 270 give a new value of 108.
            if (oldHeight > 0)
                this.pnlIndicators.VerticalScroll.Value = (int)((percentScroll * newHeight) / oldHeight);
        }
        
        /// <summary>
        /// Draws a one-pixel separator along the bottom of the search row in the dialog's border
        /// colour.
        /// </summary>
        void pnlTop_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine(new Pen(this.BorderBackColor), new Point(pnlTop.Left, pnlTop.Height - 1), new Point(pnlTop.Right, pnlTop.Height - 1));
        }
        
        /// <summary>
        /// Draws a vertical separator between the category column and the list, on the column's
        /// right edge or, in Arabic where the column is mirrored to the right side, on its left
        /// edge.
        /// </summary>
        void pnlLeft_Paint(object sender, PaintEventArgs e)
        {            
            using (Pen borderPen = new Pen(this.BorderBackColor))
            {
                Point start = new Point(pnlLeft.Width - 1, 0);
                Point end = new Point(start.X, pnlLeft.Height);
                if(Common.GlobalFlags.IsArabic)
                {
                    start.X = 0;
                    end.X = start.X;
                }
                e.Graphics.DrawLine(borderPen, start, end);
            }
        }
        #endregion
		
		#region Components
        /// <summary>
        /// Container for designer components; InitializeComponent creates it and Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base dialog
        /// dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixes the client size at 840 by 500 with equal minimum and maximum so the dialog cannot
        /// be resized, which the hand-computed layout relies on; the placeholder Text is replaced
        /// by SetTextTranslation.
        /// </summary>
        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "XXX";
            this.ClientSize = new System.Drawing.Size(840, 500);
            this.MaximumSize = new System.Drawing.Size(840, 500);
            this.MinimumSize = new System.Drawing.Size(840, 500);

        }
        #endregion
    }
}
