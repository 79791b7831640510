/*
 * A Windows Forms user control that stacks five filter rows, an "apply all" check box and Apply,
 * Cancel and Close buttons, and passes button clicks on to public handler fields set by the host.
 * The constructor sets the size in InitializeComponent, then builds and places the children in
 * InitDesigner, applies the theme colour and translated texts, and finally mirrors the layout for
 * Arabic. This order matters because the row widths and the mirroring both read the control's
 * Width and the children's final sizes. The check box state is kept in a public bool that the host
 * reads when it applies a filter.
 */
#region

using Common;
using Common.ServerLogger;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;

#endregion

namespace TickerChartLive.Views.Controls.MarketScopeFilter
{
    public class MarketScopeFilterControl : UserControl
    {
        /// <summary>
        /// These are plain public delegate fields rather than events, so a host assigns them
        /// directly; each click handler below checks for null before invoking.
        /// </summary>
        public EventHandler ApplyFilter;
        public EventHandler CancelFilter;
        public EventHandler CloseFilter;

        /// <summary>
        /// Starts false to match the check box's initial unchecked state, and flips on every check
        /// box click.
        /// </summary>
        public bool ShowOnlyCompaniesMeetAllFilters = false;

        /// <summary>
        /// The five rows share x 10 and sit 30 pixels apart, from y 10 down to y 130.
        /// </summary>
        internal MarketScopeSingleFilterControl fltMarketScopeApply;
        internal MarketScopeSingleFilterControl fltMarketScopeAuction;
        internal MarketScopeSingleFilterControl fltMarketScopePB;
        internal MarketScopeSingleFilterControl fltMarketScope1Y;
        internal MarketScopeSingleFilterControl fltMarketScopeMarketCap;

        internal CustomButton btnApplyFilter;
        internal CustomButton btnCancelFilter;
        internal CustomButton btnCloseFilter;
        internal CustomHelpButton btnFilterHelp;
        internal CustomCheckBox chkApplyAllFilters;

        private System.ComponentModel.Container components = null;

        #region Constructor

        /// <summary>
        /// Any exception here is logged and swallowed, so construction still returns a control,
        /// possibly only partly built.
        /// </summary>
        public MarketScopeFilterControl()
        {
            try
            {
                // Double buffering together with all painting in WM_PAINT reduces flicker, and
                // ResizeRedraw repaints the whole control whenever it is resized.
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.UserPaint, true);

                // InitializeComponent must run first because it sets Size to 700 by 120, and
                // InitDesigner reads Width to size the rows.
                InitializeComponent();
                InitDesigner();

                BackColor = ObtaRia.Main.CurrentTheme.Others_Filter_BackColor;

                SetControlsText();
                // Runs last so that the mirroring uses each child's final position and its
                // translated, auto-sized width.
                UpdateLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the children, wires their Click handlers and gives them absolute coordinates;
        /// SuspendLayout and ResumeLayout group the changes into one layout pass.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                fltMarketScopeApply = new MarketScopeSingleFilterControl();
                fltMarketScopeAuction = new MarketScopeSingleFilterControl();
                fltMarketScopePB = new MarketScopeSingleFilterControl();
                fltMarketScope1Y = new MarketScopeSingleFilterControl();
                fltMarketScopeMarketCap = new MarketScopeSingleFilterControl();
                btnFilterHelp = new CustomHelpButton(VideoTutorialID.UseFilterScope);
                btnApplyFilter = new FenvoVo.CustomControls.CustomButton.CustomButton();
                btnApplyFilter.Click += btnApplyFilter_OnClick;
                btnCancelFilter = new FenvoVo.CustomControls.CustomButton.CustomButton();
                btnCancelFilter.Click += btnCancelFilter_OnClick;
                btnCloseFilter = new FenvoVo.CustomControls.CustomButton.CustomButton();
                btnCloseFilter.Click += btnCloseFilter_OnClick;
                chkApplyAllFilters = new FenvoVo.CustomControls.CustomCheckBox();
                chkApplyAllFilters.Click += chkApplyAllFilters_OnClick;
                SuspendLayout();
                // 
                // btnFilterHelp
                // 
                this.btnFilterHelp.BackColor = Color.Transparent;
                this.btnFilterHelp.AutoSize = true;
                
                this.btnFilterHelp.TabIndex = 6;

                // The Arabic coordinates here are still left-based; UpdateLayout later reflects
                // them to the right side.
                if (GlobalFlags.IsArabic)
                {
                    this.btnFilterHelp.Location = new Point(682, 3);
                }
                else
                {
                    this.btnFilterHelp.Location = new Point(676, 6);
                }

                this.btnFilterHelp.Name = "btnFilterHelp";
                // 
                // fltMarketScopeApply
                //  
                fltMarketScopeApply.BackColor = Color.Transparent;
                fltMarketScopeApply.Location = new Point(10, 10);
                fltMarketScopeApply.Name = "fltMarketScopeApply";
                // The width is fixed at the control's Width at this moment (700) and does not
                // follow later resizes.
                fltMarketScopeApply.Size = new Size(Width, 30);
                fltMarketScopeApply.TabIndex = 15;
                fltMarketScopeApply.Text = "Filter By";
                // 
                // fltMarketScopeAuction
                //  
                fltMarketScopeAuction.BackColor = Color.Transparent;
                fltMarketScopeAuction.Location = new Point(10, 40);
                fltMarketScopeAuction.Name = "fltMarketScopeAuction";
                fltMarketScopeAuction.Size = new Size(Width, 30);
                fltMarketScopeAuction.TabIndex = 15;
                fltMarketScopeAuction.Text = "Filter By";
                // 
                // fltMarketScopePB
                // 
                fltMarketScopePB.BackColor = Color.Transparent;
                fltMarketScopePB.Location = new Point(10, 70);
                fltMarketScopePB.Name = "fltMarketScopePB";
                fltMarketScopePB.Size = new Size(Width, 30);
                fltMarketScopePB.TabIndex = 15;
                fltMarketScopePB.Text = "Filter By";
                // 
                // fltMarketScope1Y
                // 
                fltMarketScope1Y.BackColor = Color.Transparent;
                fltMarketScope1Y.Location = new Point(10, 100);
                fltMarketScope1Y.Name = "fltMarketScope1Y";
                fltMarketScope1Y.Size = new Size(Width, 30);
                fltMarketScope1Y.TabIndex = 15;
                fltMarketScope1Y.Text = "Filter By";
                // 
                // fltMarketScopeMarketCap
                // 
                fltMarketScopeMarketCap.BackColor = Color.Transparent;
                fltMarketScopeMarketCap.Location = new Point(10, 130);
                fltMarketScopeMarketCap.Name = "fltMarketScopeMarketCap";
                fltMarketScopeMarketCap.Size = new Size(Width, 30);
                fltMarketScopeMarketCap.TabIndex = 15;
                fltMarketScopeMarketCap.Text = "Filter By";
                // 
                // chkApplyAllFilters
                //  
                chkApplyAllFilters.BackColor = Color.Transparent;
                if (GlobalFlags.IsArabic)
                {
                    chkApplyAllFilters.Location = new Point(70, 160);
                }
                else
                {
                    chkApplyAllFilters.Location = new Point(120, 160);
                }
                chkApplyAllFilters.Name = "chkApplyAllFilters";
                chkApplyAllFilters.Size = new Size(54, 18);
                chkApplyAllFilters.TabIndex = 15;
                chkApplyAllFilters.Text = "checkBox1";
                chkApplyAllFilters.NonResizableFont = true;
                // Kept false so it agrees with ShowOnlyCompaniesMeetAllFilters at start.
                chkApplyAllFilters.Checked = false;
                chkApplyAllFilters.AutoSize = true;
                //
                // btnApplyFilter
                // 
                if (GlobalFlags.IsArabic)
                {
                    btnApplyFilter.Location = new Point(70, 190);
                }
                else
                {
                    btnApplyFilter.Location = new Point(120, 190);
                }
                btnApplyFilter.Name = "btnApplyFilter";
                btnApplyFilter.Size = new Size(90, 22);
                btnApplyFilter.TabIndex = 21;
                btnApplyFilter.NonResizableFont = true;
                // 
                // btnCancelFilter
                //  
                if (GlobalFlags.IsArabic)
                {
                    btnCancelFilter.Location = new Point(170, 190);
                }
                else
                {
                    btnCancelFilter.Location = new Point(220, 190);
                }
                btnCancelFilter.Name = "btnCancelFilter";
                btnCancelFilter.Size = new Size(90, 22);
                btnCancelFilter.TabIndex = 22;
                btnCancelFilter.NonResizableFont = true;
                // 
                // btnCloseFilter
                //  
                if (GlobalFlags.IsArabic)
                {
                    btnCloseFilter.Location = new Point(270, 190);
                }
                else
                {
                    btnCloseFilter.Location = new Point(320, 190);
                }
                btnCloseFilter.Name = "btnCloseFilter";
                btnCloseFilter.Size = new Size(90, 22);
                btnCloseFilter.TabIndex = 23;
                btnCloseFilter.NonResizableFont = true;

                // UpdateLayout walks Controls in this insertion order, and it handles every child
                // the same way.
                Controls.Add(btnFilterHelp);

                Controls.Add(fltMarketScopeApply);
                Controls.Add(fltMarketScopeAuction);
                Controls.Add(fltMarketScopePB);
                Controls.Add(fltMarketScope1Y);
                Controls.Add(fltMarketScopeMarketCap);
                Controls.Add(chkApplyAllFilters);
                Controls.Add(btnApplyFilter);
                Controls.Add(btnCancelFilter);
                Controls.Add(btnCloseFilter);

                ResumeLayout(false);
                // Calling ResumeLayout(false) and then PerformLayout forces one explicit layout
                // pass after all children are added.
                PerformLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// For Arabic only, each child is anchored to the top right and its X is reflected as Width
        /// minus child width minus old X. For example, the 90-wide Apply button at x 70 ends at
        /// 540, and a 700-wide row at x 10 ends at -10. Running this a second time would reflect
        /// everything back, so it is called once.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                // In non-Arabic mode the children keep their InitDesigner positions and default
                // anchors.
                if (GlobalFlags.IsArabic)
                {
                    foreach (Control item in Controls)
                    {
                        item.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        item.Location = new Point(Width - item.Size.Width - item.Location.X, item.Location.Y);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Each call passes the English text and a number to the translator, and the result
        /// replaces the defaults set in InitDesigner, such as the check box's "checkBox1". Because
        /// the check box auto-sizes, its width changes with this text.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                btnApplyFilter.Text = TcTextTranslation.ArabizingFormText("Apply", 4);
                btnCancelFilter.Text = TcTextTranslation.ArabizingFormText("Cancel", 5);
                btnCloseFilter.Text = TcTextTranslation.ArabizingFormText("Close", 6);
                chkApplyAllFilters.Text = TcTextTranslation.ArabizingFormText("Apply All", 47);
            }catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The bool field is the source of truth: it is flipped first and then pushed into Checked,
        /// so both agree after each click.
        /// </summary>
        private void chkApplyAllFilters_OnClick(object sender, EventArgs e)
        {
            ShowOnlyCompaniesMeetAllFilters = !ShowOnlyCompaniesMeetAllFilters;
            chkApplyAllFilters.Checked = ShowOnlyCompaniesMeetAllFilters;

        }

        /// <summary>
        /// Forwards the clicked button as the sender along with the original event args; if no
        /// handler is assigned, a click does nothing.
        /// </summary>
        private void btnApplyFilter_OnClick(object sender, EventArgs e)
        {
            if (ApplyFilter != null)
                ApplyFilter(sender, e);
        }

        private void btnCancelFilter_OnClick(object sender, EventArgs e)
        {
            if (CancelFilter != null)
                CancelFilter(sender, e);
        }

        private void btnCloseFilter_OnClick(object sender, EventArgs e)
        {
            if (CloseFilter != null)
                CloseFilter(sender, e);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// base.Dispose sits in finally, so it still runs if disposing the component container
        /// throws.
        /// </summary>
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Sets the starting size of 700 by 120 and font-based autoscaling. InitDesigner depends on
        /// this Width for the filter rows.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // MarketScopeFilterControl
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "MarketScopeFilterControl";
            Size = new Size(700, 120);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
