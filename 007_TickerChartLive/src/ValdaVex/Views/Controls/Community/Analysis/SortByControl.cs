/*
 * Provides a two-picture sort selector for community analyses. A rounded group box holds a
 * popularity picture and a date picture, each 32 pixels square. Clicking the unselected picture
 * swaps the selected and not-selected theme images and sets OrderBy, whose setter raises
 * SortByChangedEventHandler. SetOrderBy lets callers change the order and images without the
 * event. Hovering shows a translated tooltip above the hovered picture and a hover image on an
 * unselected one, and leaving restores it.
 */
using Common;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.ToolTips;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLive;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    public class SortByControl : UserControl
    {
        /// <summary>
        /// Public delegate field invoked only from the OrderBy setter; when it is null, nothing is
        /// notified.
        /// </summary>
        public EventHandler SortByChangedEventHandler;

        /// <summary>
        /// Not set in the constructor, so it keeps the enum's default until a click or SetOrderBy,
        /// while the date picture starts with its selected image.
        /// </summary>
        private AnalysisOrderBy _orderBy;

        private string _strToolTipSortByDate;

        private string _strToolTipSortByPopularity;

        private CustomGroupBox _customGroupBox1;

        private PictureBox _picSortByDate;

        private PictureBox _picSortByPopularity;

        private Color _hoverColor;

        /// <summary>
        /// Bounds of the picture whose tooltip is showing, or Rectangle.Empty after a leave or
        /// click; hover handlers compare against it so a tooltip is shown once per entry, and
        /// ShowToolTip uses it to pick the text.
        /// </summary>
        private Rectangle _rectangleToPaintToolTip;

        private IContainer _components;

        public AnalysisOrderBy OrderBy
        {
            get => _orderBy;
            // Only the click handlers assign this, and they return early when the value would not
            // change, so clicks raise the event only on a real change even though the setter never
            // compares old and new values.
            private set
            {
                _orderBy = value;
                if (this.SortByChangedEventHandler != null)
                {
                    this.SortByChangedEventHandler(this, EventArgs.Empty);
                }
            }
        }

        public SortByControl()
        {
            _rectangleToPaintToolTip = Rectangle.Empty;
            _hoverColor = ObtaRia.Main.CurrentTheme.Community_SortBy_Image_HoverColor;
            // Both strings are looked up by this class's name, taken from the constructor's stack
            // frame, and an index: 0 for popularity, 1 for date.
            _strToolTipSortByPopularity = TcTextTranslation.ArabizingFormText(new StackFrame().GetMethod().DeclaringType.Name, 0);
            _strToolTipSortByDate = TcTextTranslation.ArabizingFormText(new StackFrame().GetMethod().DeclaringType.Name, 1);
            // InitializeComponent sets the 65 by 32 size that InitDesign copies into the group
            // box, and UpdateLocation needs the pictures already placed, so this order is
            // required.
            InitializeComponent();
            InitDesign();
            UpdateLocation();
        }

        private void InitDesign()
        {
            _customGroupBox1 = new CustomGroupBox();
            _picSortByDate = new PictureBox();
            _picSortByDate.Click += new EventHandler(picSortByDate_Clicked);
            
            _picSortByDate.MouseHover += new EventHandler(picSortByDate_MouseHover);
            
            _picSortByDate.MouseLeave += new EventHandler(picSortByDate_MouseLeave);
            _picSortByPopularity = new PictureBox();
            _picSortByPopularity.Click += new EventHandler(picSortByPopularity_Clicked);
            _picSortByPopularity.MouseHover+= new EventHandler(picSortByPopularity_MouseHover);
            _picSortByPopularity.MouseLeave+= new EventHandler(picSortByPopularity_MouseLeave);
            _picSortByPopularity.Size = new Size(32, 32);
            _picSortByPopularity.BackColor = Color.Transparent;
            _picSortByPopularity.CausesValidation = false;
            _picSortByPopularity.SizeMode = PictureBoxSizeMode.CenterImage;
            _picSortByPopularity.ForeColor = SystemColors.ActiveCaptionText;
            _picSortByPopularity.BorderStyle = BorderStyle.None;
            _picSortByPopularity.TabStop = false;
            _picSortByPopularity.Image = ObtaRia.Main.CurrentTheme.Community_Popularity_Not_Selected;
            _picSortByDate.Size = new Size(32, 32);
            _picSortByDate.BackColor = Color.Transparent;
            _picSortByDate.CausesValidation = false;
            _picSortByDate.SizeMode = PictureBoxSizeMode.CenterImage;
            _picSortByDate.ForeColor = SystemColors.ActiveCaptionText;
            _picSortByDate.BorderStyle = BorderStyle.None;
            _picSortByDate.TabStop = false;
            _picSortByDate.Image = ObtaRia.Main.CurrentTheme.Community_Date_Selected;
            _customGroupBox1.BodyBackColor = Color.Transparent;
            _customGroupBox1.Size = new Size(this.Width, this.Height);
            _customGroupBox1.Location = new Point(0, 0);
            _customGroupBox1.ShowBorder = true;
            _customGroupBox1.BorderRoundingRadius = 15;
            _picSortByPopularity.Location = new Point(0, 0);
            // Popularity spans X 0 to 31 and date starts at 32, so together they take 64 of the 65
            // pixels.
            _picSortByDate.Location = new Point(_picSortByPopularity.Right, 0);
            _customGroupBox1.Controls.Add(_picSortByPopularity);
            _customGroupBox1.Controls.Add(_picSortByDate);
            this.Controls.Add(_customGroupBox1);
        }

        private void UpdateLocation()
        {
            // Only the Arabic layout is changed; otherwise the left-to-right positions from
            // InitDesign stay.
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            // Mirrors each picture across the group box: the new X is box width minus picture
            // width minus old X plus one. With width 65, popularity moves from 0 to 34 and date
            // from 32 to 2, so their order is reversed.
            this._picSortByPopularity.Location = new Point(this._customGroupBox1.Width - this._picSortByPopularity.Size.Width - this._picSortByPopularity.Location.X + 1, this._picSortByPopularity.Location.Y);
            this._picSortByDate.Location = new Point(this._customGroupBox1.Width - this._picSortByDate.Size.Width - this._picSortByDate.Location.X + 1, this._picSortByDate.Location.Y);
        }

        /// <summary>
        /// Writes the field directly, so no change notification is raised. The picture images are
        /// updated to match the given order.
        /// </summary>
        public void SetOrderBy(AnalysisOrderBy orderBy)
        {
            this._orderBy = orderBy;
            this._picSortByPopularity.Image = (orderBy == AnalysisOrderBy.ByPopularity) ? ObtaRia.Main.CurrentTheme.Community_Popularity_Selected : ObtaRia.Main.CurrentTheme.Community_Popularity_Not_Selected;
            this._picSortByDate.Image = (orderBy == AnalysisOrderBy.ByDate) ? ObtaRia.Main.CurrentTheme.Community_Date_Selected : ObtaRia.Main.CurrentTheme.Community_Date_Not_Selected;
            // Refreshes the whole control so the new images show at once.
            base.Refresh();
        }

        private void picSortByDate_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // Keeps the previous bounds so the tooltip is shown only when the pointer reaches
                // a different picture, or returns after a leave or click cleared the field.
                Rectangle rectangle = this._rectangleToPaintToolTip;
                this._rectangleToPaintToolTip = this._picSortByDate.Bounds;
                if (rectangle != this._rectangleToPaintToolTip)
                {
                    this.ShowToolTip();
                }
                base.Cursor = Cursors.Hand;
                // The selected picture keeps its selected image; the finally block still repaints
                // on this early return.
                if (this.OrderBy == AnalysisOrderBy.ByDate)
                {
                    return;
                }
                this._picSortByDate.Image = ObtaRia.Main.CurrentTheme.Community_Date_Hovered;
            }
            finally
            {
                base.Invalidate();
                base.Refresh();
            }
        }

        private void picSortByDate_MouseLeave(object sender, EventArgs e)
        {
            base.Cursor = Cursors.Default;
            // Clearing the bounds lets the next hover show the tooltip again.
            this._rectangleToPaintToolTip = Rectangle.Empty;
            ToolTipService.Instance.Hide(ToolTipType.CustomText);
            // A selected picture keeps its selected image; otherwise it goes back from hovered to
            // not selected.
            if (this.OrderBy != AnalysisOrderBy.ByDate)
            {
                this._picSortByDate.Image = ObtaRia.Main.CurrentTheme.Community_Date_Not_Selected;
            }
            base.Invalidate();
        }

        private void picSortByPopularity_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // Same steps as the date hover, with the popularity bounds and images.
                Rectangle rectangle = this._rectangleToPaintToolTip;
                this._rectangleToPaintToolTip = this._picSortByPopularity.Bounds;
                if (rectangle != this._rectangleToPaintToolTip)
                {
                    this.ShowToolTip();
                }
                base.Cursor = Cursors.Hand;
                if (this.OrderBy == AnalysisOrderBy.ByPopularity)
                {
                    return;
                }
                this._picSortByPopularity.Image = ObtaRia.Main.CurrentTheme.Community_Popularity_Hovered;
            }
            finally
            {
                base.Invalidate();
                base.Refresh();
            }
        }

        private void picSortByPopularity_MouseLeave(object sender, EventArgs e)
        {
            base.Cursor = Cursors.Default;
            this._rectangleToPaintToolTip = Rectangle.Empty;
            ToolTipService.Instance.Hide(ToolTipType.CustomText);
            if (this.OrderBy != AnalysisOrderBy.ByPopularity)
            {
                this._picSortByPopularity.Image = ObtaRia.Main.CurrentTheme.Community_Popularity_Not_Selected;
            }
            base.Invalidate();
        }

        private void picSortByPopularity_Clicked(object sender, EventArgs e)
        {
            // Cleared even when nothing changes, so a later hover without leaving shows the
            // tooltip again.
            this._rectangleToPaintToolTip = Rectangle.Empty;
            if (this.OrderBy == AnalysisOrderBy.ByPopularity)
            {
                return;
            }
            // Images are swapped before OrderBy is set, so they are already assigned when change
            // handlers run; the pictures are repainted after the event.
            this._picSortByPopularity.Image = ObtaRia.Main.CurrentTheme.Community_Popularity_Selected;
            this._picSortByDate.Image = ObtaRia.Main.CurrentTheme.Community_Date_Not_Selected;
            this.OrderBy = AnalysisOrderBy.ByPopularity;
            this._picSortByPopularity.Refresh();
            this._picSortByDate.Refresh();
        }

        private void picSortByDate_Clicked(object sender, EventArgs e)
        {
            // Cleared even when nothing changes, so a later hover without leaving shows the
            // tooltip again.
            this._rectangleToPaintToolTip = Rectangle.Empty;
            if (this.OrderBy == AnalysisOrderBy.ByDate)
            {
                return;
            }
            // Images are swapped before OrderBy is set, so they are already assigned when change
            // handlers run; the pictures are repainted after the event.
            this._picSortByPopularity.Image = ObtaRia.Main.CurrentTheme.Community_Popularity_Not_Selected;
            this._picSortByDate.Image = ObtaRia.Main.CurrentTheme.Community_Date_Selected;
            this.OrderBy = AnalysisOrderBy.ByDate;
            this._picSortByPopularity.Refresh();
            this._picSortByDate.Refresh();
        }

        private void ShowToolTip()
        {
            // Any bounds other than the date picture's select the popularity text.
            CustomTextToolTip.Instance.ToolTipText = ((this._rectangleToPaintToolTip == this._picSortByDate.Bounds) ? this._strToolTipSortByDate : this._strToolTipSortByPopularity);
            ToolTipService.Instance.Show(CustomTextToolTip.Instance, this, this.GetToolTipLocation());
        }

        private Point GetToolTipLocation()
        {
            // Places the tooltip just above the control, its left edge at the hovered picture's
            // left edge, in client coordinates.
            Point point = new Point(this._rectangleToPaintToolTip.Location.X, 0 - CustomTextToolTip.Instance.Height);
            // For right to left, aligns the tooltip's right edge with the picture's right edge: a
            // picture at X 32 and width 32 with a 100 pixel wide tooltip gives X -36.
            if (base.RightToLeft == RightToLeft.Yes)
            {
                point = new Point(this._rectangleToPaintToolTip.Location.X + this._rectangleToPaintToolTip.Width - CustomTextToolTip.Instance.Width, 0 - CustomTextToolTip.Instance.Height);
            }
            // Converted to screen coordinates for ToolTipService.
            return base.PointToScreen(point);
        }

        protected override void Dispose(bool disposing)
        {
            // The container holds only what InitializeComponent created; the group box and
            // pictures are child controls, which base.Dispose disposes.
            if (disposing && this._components != null)
            {
                this._components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the 65 by 32 size that InitDesign reads for the group box, so the constructor runs
        /// it first.
        /// </summary>
        private void InitializeComponent()
        {
            this._components = new System.ComponentModel.Container();
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Size = new System.Drawing.Size(65, 32);
        }
    }
}
