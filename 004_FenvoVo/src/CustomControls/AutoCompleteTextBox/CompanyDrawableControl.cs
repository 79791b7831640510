/*
 * Renders one company row for an autocomplete list as a double-buffered, owner-painted control
 * made of three drawn labels: the symbol with annotations on the left, the company name in the
 * middle and the market short name on the right. The labels are created in the constructor from
 * the SearchableCompanyInfo. They are laid out once, on the first Paint, using that paint's
 * Graphics, and are then drawn on every paint over an optional hover or selected background. Mouse
 * enter and leave toggle the hover flag and repaint. Moving the mouse over an annotation asks
 * SearchCompanyService for a delayed tooltip, and a click raises CompanySelected with the
 * company's details.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Market;
using Common.ServerLogger;
using FenvoVo.CustomControls.DrawnControls;
using FenvoVo.ToolTips;
using ObtaRia;

namespace FenvoVo.CustomControls.AutoCompleteTextBox
{
    public class CompanyDrawableControl : UserControl
    {
        /// <summary>
        /// Handler signature for CompanySelected; it receives the Details of the company this row
        /// was built for.
        /// </summary>
        public delegate void CompanySelectedEventHandler(CompanyRowInfo company);

        private Color _hoverBackColor;
        private Color _selectedBackColor;

        /// <summary>
        /// Set only from outside through IsSelected; the setter does not invalidate, so a new value
        /// appears only on the next repaint.
        /// </summary>
        private bool _isSelected;

        public event CompanySelectedEventHandler CompanySelected;

        /// <summary>
        /// Source of all three labels' text and of the symbol passed to the tooltip and to
        /// CompanySelected; it is fixed for the control's lifetime.
        /// </summary>
        private SearchableCompanyInfo _companyInfo;

        private DrawnComapnyWithAnnotationsLableControl _companyDrawn;
        private DrawnLabelControl _subMarketDrawn;
        private DrawnLabelControl _marketDrawn;

        private System.ComponentModel.IContainer components;

        public Color HoverBackColor
        {
            get { return _hoverBackColor; }
            set { _hoverBackColor = value; }
        }

        public Color SelectedBackColor
        {
            get { return _selectedBackColor; }
            set { _selectedBackColor = value; }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        public CompanyDrawableControl(SearchableCompanyInfo curCompanyInfo)
        {
            // These styles let CompanyControl_Paint draw everything itself into a back buffer, so
            // hover changes repaint without flicker.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            _companyInfo = curCompanyInfo;

            // Colors are read from the current theme once here; later theme changes reach this row
            // only through the HoverBackColor and SelectedBackColor setters.
            HoverBackColor = ObtaRia.Main.CurrentTheme.Company_HoverColor;
            SelectedBackColor = ObtaRia.Main.CurrentTheme.Company_SelectedColor;

            InitializeComponent();
            // InitDesigner reads _companyInfo, so the assignment above must come before it.
            InitDesigner();

            this.MouseMove += CompanyDrawableControl_MouseMove;
            MouseEnter += CompanyControl_MouseEnter;
            MouseLeave += CompanyControl_MouseLeave;
            MouseClick += CompanyControl_MouseClick;
            // Double clicks go to the same handler, so they also raise CompanySelected.
            MouseDoubleClick += CompanyControl_MouseClick;
            Paint += CompanyControl_Paint;
        }

        void InitDesigner()
        {
            // The annotated label receives the whole Details object in addition to the symbol text
            // set below.
            _companyDrawn = new DrawnComapnyWithAnnotationsLableControl(_companyInfo.Details);
            _companyDrawn.Font = ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont;
            _companyDrawn.ForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            _companyDrawn.Text = _companyInfo.Details.SymbolWithoutAbrv;

            _subMarketDrawn = new DrawnLabelControl();
            _subMarketDrawn.Font = ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont;
            _subMarketDrawn.HoverForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            _subMarketDrawn.IdleForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            _subMarketDrawn.Alignment = StringAlignment.Near;
            _subMarketDrawn.LineAlignment = StringAlignment.Near;
            // The name goes through TextUtils so that it is forced to right-to-left direction when
            // GlobalFlags.IsArabic is set.
            _subMarketDrawn.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(
                GlobalFlags.IsArabic, _companyInfo.Details.Name);

            _marketDrawn = new DrawnLabelControl();
            _marketDrawn.Font = ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont;
            _marketDrawn.HoverForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            _marketDrawn.IdleForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            _marketDrawn.Alignment = StringAlignment.Near;
            _marketDrawn.LineAlignment = StringAlignment.Near;
            _marketDrawn.Text = _companyInfo.Details.Market.ShortName;
        }

        /// <summary>
        /// _hovered is set by mouse enter and leave and read by the paint handler. _itemsPrepared
        /// makes PrepareItems run only on the first paint, and nothing here clears it, so the
        /// layout keeps the size the control had at that first paint.
        /// </summary>
        bool _hovered;
        bool _itemsPrepared;
        /// <summary>
        /// Lays out the three labels in two passes. The first pass prepares each label at a
        /// provisional point with its width so that its Bound or Rect is measured. The second pass
        /// prepares each one again with a Y that centers it vertically and, for the market label,
        /// an X that puts its right edge 20 px inside the control. For a 500 x 40 control with a
        /// company bound 16 high and a market rect of 60 x 14, the company label lands at (18, 12)
        /// and the market label at (420, 13).
        /// </summary>
        private void PrepareItems(Graphics g)
        {
            int comapnyDrawnHeightOffset = 18;
            Point compnayDefaultPoint = new Point(18, this.Height);
            int comapnyDrawnWidth = 150;
            _companyDrawn.Prepare(g, this.ClientRectangle, compnayDefaultPoint, comapnyDrawnWidth);

            int marketDrawnWidth = 200;
            // Provisional only: this X uses this.Right, which is in the parent's coordinates, and
            // it is replaced once the label has been measured.
            Point rightMarketDefaultPoint = new Point(this.Right - marketDrawnWidth / 2 - comapnyDrawnHeightOffset, this.Height);
            _marketDrawn.Prepare(g, this.ClientRectangle, rightMarketDefaultPoint, marketDrawnWidth);

            int distanceBetweenCompanyAndSubMarket = 150; // to adapt arabic font labels centered
            Point middleSubMarketDefaultPoint = new Point(distanceBetweenCompanyAndSubMarket, this.Height);
            // The middle label gets whatever width the fixed 150 and 200 px columns and the 18 px
            // offset leave. At Width 500 that is 132 px, and on a control narrower than 368 px the
            // width is zero or negative.
            int subMarketWidth = this.Width - marketDrawnWidth - comapnyDrawnWidth - comapnyDrawnHeightOffset;

            _subMarketDrawn.Prepare(g, this.ClientRectangle, middleSubMarketDefaultPoint, subMarketWidth);

            // Second pass: Height / 2 - Bound.Height / 2 centers the company label vertically,
            // with integer division rounding each half down.
            compnayDefaultPoint = new Point(compnayDefaultPoint.X,
                   this.Height / 2 - _companyDrawn.Bound.Height / 2);
            _companyDrawn.Prepare(g, this.ClientRectangle, compnayDefaultPoint, comapnyDrawnWidth);

            middleSubMarketDefaultPoint = new Point(middleSubMarketDefaultPoint.X,
                this.Height / 2 - _subMarketDrawn.Rect.Height / 2);
            _subMarketDrawn.Prepare(g, this.ClientRectangle, middleSubMarketDefaultPoint, subMarketWidth);

            // Uses the measured width rather than the 200 px allowance, so the market text ends 20
            // px inside the right edge whatever its length.
            rightMarketDefaultPoint = new Point(this.Width - _marketDrawn.Rect.Width - 20,
                this.Height / 2 - _marketDrawn.Rect.Height / 2);
            _marketDrawn.Prepare(g, this.ClientRectangle, rightMarketDefaultPoint, marketDrawnWidth);
        }

        private void CompanyControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // PrepareItems needs a Graphics for measuring, which is why layout waits for the
                // first paint instead of running in the constructor.
                if (!_itemsPrepared)
                {
                    PrepareItems(e.Graphics);
                    _itemsPrepared = true;
                }
                if (_hovered)
                {
                    using (SolidBrush b = new SolidBrush(HoverBackColor))
                        e.Graphics.FillRectangle(b, this.ClientRectangle);
                }
                // Filled after the hover color, so a row that is both hovered and selected shows
                // the selected color.
                if (IsSelected)
                {
                    using (SolidBrush b = new SolidBrush(SelectedBackColor))
                        e.Graphics.FillRectangle(b, this.ClientRectangle);
                }
                // Labels are drawn last so they sit on top of the background fills.
                _companyDrawn.Draw(e.Graphics);
                _subMarketDrawn.Draw(e.Graphics);
                _marketDrawn.Draw(e.Graphics);
            }
            catch (Exception ex)
            {
                // Painting errors are logged and swallowed, leaving whatever was drawn so far
                // instead of propagating out of the paint event.
                ServerLogger.Instance.LogError(ex);
            }
        }

        void CompanyDrawableControl_MouseMove(object sender, MouseEventArgs e)
        {
            // A null result means the pointer is not over an annotation and no tooltip is
            // requested; otherwise the tooltip is anchored on that annotation's bounds.
            AnnotationDrawableItem item = _companyDrawn.GetCompanyHoveredAnnotation(e.Location);
            if (item != null)
            {
                SearchCompanyService.Instance.ShowDelaydCompanyToolTip(_companyInfo.Details.Symbol, this, item.Bounds);
            }
        }

        void CompanyControl_MouseEnter(object sender, EventArgs e)
        {
            _hovered = true;
            Invalidate();
        }

        void CompanyControl_MouseLeave(object sender, EventArgs e)
        {
            // Hides the delayed company tooltip that MouseMove may have requested, so it does not
            // outlive the hover.
            ToolTipService.Instance.Hide(ToolTipType.DelayedCompanyToolTip);
            _hovered = false;
            Invalidate();
        }

        void CompanyControl_MouseClick(object sender, MouseEventArgs e)
        {
            // With no subscribers the click does nothing.
            if (CompanySelected != null)
            {
                CompanySelected(_companyInfo.Details);
            }
        }

        #region Painter Code
        #endregion Painter Code
        #region Designer Generated Code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }

        #endregion Component Designer generated code

        #endregion Designer Generated Code


    }

}
