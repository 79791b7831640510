/*
 * Lets the user choose which markets the company search covers, as a column of check rows with an
 * "all" row first. The market list and its display names are built once in the constructor from
 * SearchCompanyService. Before each showing, the rows are recreated and their check states
 * restored from the service's saved selection. Checking or unchecking a row keeps the "all" row in
 * step with the others, then raises CategoriesChanged with the checked market IDs, excluding the
 * all key. The tooltip stays open until a mouse click closes it.
 */
using Common;
using Common.Market;

using EvteRio.Windows.iGridLib;

using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.Languages;

using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace FenvoVo.ToolTips
{
    public class SearchByCompanyAvailableCategoriesToolTip : CustomToolTipBase
    {
        public delegate void CategoriesChangedEventHandler(List<string> selectedCategories);
        /// <summary>
        /// Raised with the IDs of checked rows other than ResourceLib.KEY_ALL. Subscribers receive
        /// an empty list when nothing else is checked.
        /// </summary>
        public event CategoriesChangedEventHandler CategoriesChanged;

        static SearchByCompanyAvailableCategoriesToolTip instance = null;
        public static SearchByCompanyAvailableCategoriesToolTip Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new SearchByCompanyAvailableCategoriesToolTip();
                }
                return instance;
            }
        }

        public override ToolTipType ToolTipType
        {
            get { return ToolTipType.SearchByCompanyAvailableCategoriesToolTip; }
        }

        #region Fields

        /// <summary>
        /// Fills the tooltip and holds one CategoryControl per category. Its children are disposed
        /// and recreated on every show.
        /// </summary>
        CustomPanel pnlScollPane = null;
        /// <summary>
        /// Holds the all entry followed by one entry per market, in the order the service returns
        /// them. It is fixed after construction.
        /// </summary>
        List<CategoryInfo> availableCategories = null;
        #endregion Fields

        #region Constructor

        /// <summary>
        /// Private, so instances come only through Instance. InitDesigner runs first so the panel
        /// exists before the categories are prepared.
        /// </summary>
        private SearchByCompanyAvailableCategoriesToolTip()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this.BackColor = ObtaRia.Main.CurrentTheme.GroupBox_CustomBackColor;
            this.Alignment = ToolTipAlignment.ParentBottom_ParentLeft;
            this.IsClosedOnlyOnMouseClick = true;
            this.IsSupportMouseTracker = false;
            this.ShowInstantly = true;
            // Fixed 160 by 253 client area. Rows are 25 high, so about ten fit, which matches the
            // more-than-ten scrollbar check in FillAvailableCategories.
            this.ClientSize= new System.Drawing.Size(160, 253);


            InitDesigner();

            PrepareAvaialbleCategories();
        }

        void InitDesigner()
        {
            pnlScollPane = new CustomPanel();
            this.SuspendLayout();
            this.pnlScollPane.BackColor = System.Drawing.Color.Transparent;
            this.pnlScollPane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            
            this.pnlScollPane.Dock = DockStyle.Fill;
            // Mirrors the panel in Arabic so the rows lay out right to left.
            this.pnlScollPane.RightToLeft = Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            this.Controls.Add(pnlScollPane);
            this.ResumeLayout();
            this.PerformLayout();
        }

        

        /// <summary>
        /// The all entry takes text 1 of this form. Every market keeps its short name except NOMU
        /// and Indices, which take form texts 4 and 5.
        /// </summary>
        void PrepareAvaialbleCategories()
        {
            availableCategories = new List<CategoryInfo>();
            availableCategories.Add(new CategoryInfo(ResourceLib.KEY_ALL, ArabicForms.ArabizingFormText("SearchByCompanyAvailableCategoriesToolTip", 1)));

            foreach (MarketRowInfo curMarket in SearchCompanyService.Instance.GetAllMarkets())
            {
                string marketName = curMarket.ShortName;
                switch (curMarket.Abrv)
                {
                    case "NOMU":
                        marketName = ArabicForms.ArabizingFormText("SearchByCompanyAvailableCategoriesToolTip", 4);
                        break;
                    case "Indices":
                        marketName = ArabicForms.ArabizingFormText("SearchByCompanyAvailableCategoriesToolTip", 5);
                        break;
                    default:
                        break;
                }

                availableCategories.Add(new CategoryInfo(curMarket.Abrv, marketName));
            }

            if (CategoriesChanged != null)
                CategoriesChanged(GetSelectedCategoriesKeys());
         }

        

        #endregion Constructor

        #region Private Methods

        /// <summary>
        /// Rebuilds the rows between beginUpdate and endUpdate. endUpdate sits in finally, so the
        /// panel is released even if building fails.
        /// </summary>
        void FillAvailableCategories()
        {
            DrawingUtils.beginUpdate(pnlScollPane);
            try
            {
                List<string> selectedMarketIDs = SearchCompanyService.Instance.GetSearchByComapnyInfoToolTipSelectedMarkets();
                // Every row starts checked when the service has no saved selection (null) or the
                // saved count equals the market count. With 3 saved of 3 markets, all rows are
                // checked, including the all row. With 2 of 3, only those two are checked, and the
                // all row is checked only if its key is in the list.
                bool isChecked = selectedMarketIDs == null || selectedMarketIDs.Count == SearchCompanyService.Instance.GetAllMarkets().Count;
                


                // Disposing a child removes it from Controls, so the loop runs backward to keep
                // indexes valid. The Clear afterwards empties whatever remains.
                for (int i = pnlScollPane.Controls.Count - 1; i >= 0; i--)
                    pnlScollPane.Controls[i].Dispose();

                pnlScollPane.Controls.Clear();


                // With more than ten categories, rows are narrowed by the scrollbar width so they
                // fit beside it.
                bool needToPreserveVScollbarWidth = availableCategories.Count > 10;
                List<CategoryControl> grp = new List<CategoryControl>();
                for (int i = 0; i < availableCategories.Count; i++)
                {
                    CategoryControl cacCtrl = CreateCategoryControl(availableCategories[i], needToPreserveVScollbarWidth, i);

                    cacCtrl.Checked = isChecked || selectedMarketIDs.Contains(availableCategories[i].ID);
                    // Tag carries the category ID, so GetSelectedCategoriesKeys and the check
                    // handler can identify a row without its CategoryInfo.
                    cacCtrl.Tag = availableCategories[i].ID;

                    grp.Add(cacCtrl);
                }



                pnlScollPane.Controls.AddRange(grp.ToArray());
            }
            finally
            {
                DrawingUtils.endUpdate(pnlScollPane);
            }
        }

        /// <summary>
        /// Places row index at y = index * 25 with a 5-pixel side margin. If Width is 160, row 2
        /// sits at (5, 50) and is 150 wide, minus the scrollbar width when one is expected.
        /// </summary>
        CategoryControl CreateCategoryControl(CategoryInfo curCategoryInfo, bool needToPreserveVScollbarWidth, int index)
        {
            int margin = 5;
            int width = this.Width - margin * 2;
            if (needToPreserveVScollbarWidth)
                width -= pnlScollPane.VerticalScroll.Width;

            CategoryControl cacCtrl = new CategoryControl(curCategoryInfo);
            cacCtrl.Size = new System.Drawing.Size(width, 25);
            cacCtrl.Location = new System.Drawing.Point(margin, index * cacCtrl.Height);
            cacCtrl.CategoryChecked += new CategoryControl.CategoryCheckedEventHandler(CategoryControl_CategoryChecked);
            return cacCtrl;
        }

        /// <summary>
        /// Collects the Tag IDs of checked rows in panel order, skipping the all row.
        /// </summary>
        List<string> GetSelectedCategoriesKeys()
        {
            List<string> selectedKeys = new List<string>();
            foreach (CategoryControl curCtrl in pnlScollPane.Controls)
            {
                string curCtrlKey = ConversionUtils.ToString(curCtrl.Tag);
                if (curCtrlKey != ResourceLib.KEY_ALL && curCtrl.Checked)
                    selectedKeys.Add(curCtrlKey);
            }

            return selectedKeys;
        }
        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// Checking the all row checks every row, and unchecking it unchecks every row. Unchecking
        /// any other row unchecks the all row. Checking a single market never re-checks the all
        /// row, even when every market ends up checked. The new selection is then sent through
        /// CategoriesChanged.
        /// </summary>
        void CategoryControl_CategoryChecked(bool checkedState, CategoryInfo curCategory)
        {
            if (checkedState)
            {
                if (curCategory.ID == ResourceLib.KEY_ALL)
                    foreach (CategoryControl curCtrl in pnlScollPane.Controls)
                        curCtrl.Checked = true;
            }
            else//Unchecked
            {
                if (curCategory.ID == ResourceLib.KEY_ALL)
                    foreach (CategoryControl curCtrl in pnlScollPane.Controls)
                        curCtrl.Checked = false;
                else
                    foreach (CategoryControl curCtrl in pnlScollPane.Controls)
                        if (ConversionUtils.ToString(curCtrl.Tag) == ResourceLib.KEY_ALL)
                        {
                            curCtrl.Checked = false;
                        }
            }

            if (CategoriesChanged != null)
                CategoriesChanged(GetSelectedCategoriesKeys());
        }
        #endregion Event Handlers

        #region Public Methods

        /// <summary>
        /// Rows are rebuilt just before showing, so they reflect the service's current saved
        /// selection.
        /// </summary>
        public override void HandleToolTipBeforeShown()
        {
            FillAvailableCategories();
        }

        public override void HandleToolTipOnShown()
        { 
        }
        #endregion Public Methods
    }

    /// <summary>
    /// Immutable pair of a category key, either a market abbreviation or the all key, and its
    /// display name.
    /// </summary>
    public class CategoryInfo
    {
        public string ID { get; private set; }
        public string Name { get; private set; }

        public CategoryInfo(string id, string name)
        {
            ID = id;
            Name = name;
        }
    }
}
