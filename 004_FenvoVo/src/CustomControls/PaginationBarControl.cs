/*
 * A horizontal pager built from PaginationBarPageControl cells: a leading last-pages cell, one
 * numbered cell per page, and an optional see-more cell that takes up the leftover width. All
 * cells are destroyed and rebuilt whenever NumberOfPages is set or the size changes, and the
 * selected page number is carried across each rebuild. Clicking a selectable cell selects it and
 * raises PageSelectedEventHandler or SeeMoreClickedEventHandler; listeners then read SelectedPage.
 * In Arabic mode the row is mirrored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenvoVo.CustomControls
{
    public class PaginationBarControl : UserControl
    {
        /// <summary>
        /// Widths of the last-pages cell, the see-more cell and each numbered cell, set by
        /// CalculateRectsSizes.
        /// </summary>
        private int width1;
        private int width2;
        private int pageWidth;

        private bool addSeeMoreOption;
        private string lastPageText;
        private string seeMoreText;

        private int numberOfPages;
        private List<PaginationBarPageControl> pages;

        /// <summary>
        /// Plain public delegate fields, so callers can assign or replace them as well as add to
        /// them.
        /// </summary>
        public EventHandler PageSelectedEventHandler;
        public EventHandler SeeMoreClickedEventHandler;

        public int NumberOfPages
        {
            get { return this.numberOfPages; }
            set
            {
                this.numberOfPages = value;
                this.InforceReCalculate();
            }
        }

        /// <summary>
        /// Number of the first selected cell in pages, or 1 when none is selected, as before the
        /// first build.
        /// </summary>
        public int SelectedPage
        {
            get
            {
                foreach (var page in pages)
                {
                    if (page.IsSelected)
                        return page.PageNumber;
                }
                return 1;
            }
        }

        /// <summary>
        /// The constructor's rebuild runs with an empty pages list, so page 1 starts selected.
        /// </summary>
        public PaginationBarControl(int numberOfPages, string lastPagesText, string seeMoreText, bool addSeeMoreOption = true)
        {
            this.numberOfPages = numberOfPages;
            this.lastPageText = lastPagesText;
            this.seeMoreText = seeMoreText;
            this.addSeeMoreOption = addSeeMoreOption;
            this.pages = new List<PaginationBarPageControl>();

            this.InitializeComponent();
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this.BackColor = Color.Transparent;
            this.SizeChanged += ctrl_PaginationBar_SizeChanged;
            this.InforceReCalculate();
        }

        /// <summary>
        /// SelectedPage is read before CreatePages replaces the cells, so the selection survives a
        /// rebuild. If the page count drops below it, no cell matches the zero-based index and
        /// nothing is selected; SelectedPage then reports 1.
        /// </summary>
        void InforceReCalculate()
        {
            this.CalculateRectsSizes();
            this.CreatePages(this.SelectedPage - 1);
            this.UpdateLayout();
        }

        /// <summary>
        /// The last-pages cell gets a fixed 100 and the see-more cell a base 80. The pages share
        /// the rest equally by integer division, and the remainder is added to the see-more width.
        /// Example: width 479 with 5 pages gives pageWidth 299 / 5 = 59 and width2 80 + 4 = 84.
        /// numberOfPages must not be zero, or the division throws.
        /// </summary>
        void CalculateRectsSizes()
        {
            this.width1 = 100;
            this.width2 = 80;

            if (addSeeMoreOption)
                this.pageWidth = (this.Width - this.width2 - this.width1) / numberOfPages;
            else
                this.pageWidth = (this.Width - this.width1) / numberOfPages;

            this.width2 += this.Width - (this.pageWidth * numberOfPages + this.width2 + this.width1);
        }

        /// <summary>
        /// selectedPage is zero-based. Cells are placed left to right from x 0, each starting at
        /// the previous cell's Right.
        /// </summary>
        void CreatePages(int selectedPage = 0)
        {
            // Removes the old cells from the control, unsubscribes their handlers and disposes them.
            this.Controls.Clear();
            foreach (var oldPage in this.pages)
            {
                oldPage.PageMouseClick -= PageMouseClick;
                oldPage.Dispose();
            }
            this.pages = new List<PaginationBarPageControl>();

            int lastRight = 0;

            lastRight = this.CreatePage(PageType.LastPages, this.lastPageText, lastRight, this.width1).Right;

            for (int i = 0; i < this.numberOfPages; i++)
            {
                var page = this.CreatePage(PageType.PageNumber, Common.ConversionUtils.ToString(i + 1), lastRight, this.pageWidth);
                page.PageNumber = i + 1;
                if (i == selectedPage)
                    page.IsSelected = true;
                lastRight = page.Right;
            }

            if (this.addSeeMoreOption)
            {
                var page = this.CreatePage(PageType.SeeMore, this.seeMoreText, lastRight, this.width2);
            }
        }

        PaginationBarPageControl CreatePage(PageType pageType, string text, int x, int width)
        {
            var page = new PaginationBarPageControl(pageType, text);
            page.PageMouseClick += PageMouseClick;
            page.Location = new Point(x, 0);
            page.Size = new Size(width, this.Height);
            this.Controls.Add(page);

            this.pages.Add(page);
            return page;
        }

        /// <summary>
        /// Mirrors each cell: new x = Width - width - x. Example at width 479: the last-pages cell
        /// at x 0, width 100, moves to x 379. This is correct only because CreatePages has just
        /// rebuilt the cells at left-to-right positions.
        /// </summary>
        void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;

            foreach (var ctrl in this.Controls)
            {
                var c = (Control)ctrl;
                c.Location = new Point(this.Width - c.Size.Width - c.Location.X, c.Location.Y);
            }
        }

        /// <summary>
        /// A click on the cell that is already selected is ignored. A selectable cell clears
        /// selection and hover on every cell and is then selected. See-more and numbered cells then
        /// raise their events; a last-pages cell raises none.
        /// </summary>
        void PageMouseClick(PaginationBarPageControl page)
        {
            if (page.IsSelected)
                return;

            if (page.Selectable)
            {
                foreach (var p in this.pages)
                {
                    p.IsSelected = false;
                    p.IsHovered = false;
                }
                page.IsSelected = true;
            }

            switch (page.PageType)
            {
                case PageType.SeeMore:
                    {
                        this.FireSeeMoreClicked();
                        return;
                    }
                case PageType.PageNumber:
                    {
                        this.FirePageSelected();
                        return;
                    }
            }
        }

        /// <summary>
        /// Selects the cell numbered 1 and unselects every other cell without raising
        /// PageSelectedEventHandler.
        /// </summary>
        public void ResetSelectedPageToFirstOne()
        {
            for (int i = 0; i < this.pages.Count; i++)
            {
                if (this.pages[i].PageNumber == 1)
                    this.pages[i].IsSelected = true;
                else
                    this.pages[i].IsSelected = false;
            }
        }

        void FirePageSelected()
        {
            if (PageSelectedEventHandler != null)
                PageSelectedEventHandler(this, EventArgs.Empty);
        }

        void FireSeeMoreClicked()
        {
            if (SeeMoreClickedEventHandler != null)
                SeeMoreClickedEventHandler(this, EventArgs.Empty);
        }

        // EVENTS ---
        void ctrl_PaginationBar_SizeChanged(object sender, EventArgs e)
        {
            // Every size change rebuilds all cells.
            this.InforceReCalculate();
        }

        #region Designer

        private IContainer components;

        /// <summary>
        /// Disposes the designer container; base.Dispose disposes the cells held in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(479, 30);
        }

        #endregion
    }
}
