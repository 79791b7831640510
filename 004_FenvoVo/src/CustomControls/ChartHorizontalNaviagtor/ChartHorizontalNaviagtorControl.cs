/*
 * A WinForms strip that lets a chart step to the previous or next company or pick one from a
 * dropdown, while the list of companies and their order come entirely from subscribers to its
 * events. Clicking the dropdown raises WatchlistCompaniesRequested, and the subscriber fills the
 * event args with symbols and the current symbol; the control then loads the combo and selects
 * that symbol. The previous and next buttons raise their own events and select whatever symbol the
 * handler writes back into the args. Picking an item raises CompanySelected with the item's full
 * value. The label and the combo share one rectangle, with the combo kept on top.
 */
using Common;
using Common.Market;
using System.Windows.Forms;
using System;
using System.Drawing;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.DrawnControls;
using System.Collections.Generic;
using ObtaRia;
namespace FenvoVo.CustomControls.ChartHorizontalNaviagtor
{
    /// <summary>
    /// The child controls are created in InitDesigner, not in the designer-style
    /// InitializeComponent, so the constructor must call both, in that order.
    /// </summary>
    public class ChartHorizontalNaviagtorControl : UserControl
    {
            /// <summary>
            /// Backing delegates for the four events; a null field means nobody has subscribed, and
            /// every raise checks for null first so it never invokes a null delegate.
            /// </summary>
            private EventHandler<WatchlistCompaniesRequestedEventArgs> watchlistCompaniesRequested;
            private EventHandler<CompanyChangedEventArgs> companySelected;
            private EventHandler<PreviousCompanyEventArgs> previousCompanyRequested;
            private EventHandler<NextCompanyEventArgs> nextCompanyRequested;
            public System.Windows.Forms.Button btnNextCompany;
            private LabelWithArrowControl lblCurrentCompany;
            private CustomComboBox cmboPreviewWatchlistCompanies;
            public System.Windows.Forms.Button btnPreviousCompany;
            private System.ComponentModel.IContainer components;
            /// <summary>
            /// The add and remove accessors are lock-free: each reads the current delegate, builds
            /// the combined or reduced list, and swaps it in with CompareExchange only if the field
            /// still holds what was read. If another thread changed it in between, the loop retries
            /// from the value that was found, so no handler is lost. The other three events repeat
            /// the same pattern.
            /// </summary>
            public event EventHandler<WatchlistCompaniesRequestedEventArgs> WatchlistCompaniesRequested
            {
                add
                {
                    EventHandler<WatchlistCompaniesRequestedEventArgs> current1;
                    EventHandler<WatchlistCompaniesRequestedEventArgs> current2 = watchlistCompaniesRequested;
                    do
                    {
                        current1 = current2;
                        EventHandler<WatchlistCompaniesRequestedEventArgs> handler = (EventHandler<WatchlistCompaniesRequestedEventArgs>)System.Delegate.Combine(current1, value);
                        current2 = System.Threading.Interlocked.CompareExchange(ref watchlistCompaniesRequested, handler, current1);
                    }
                    while ((object)current2 != (object)current1);
                }
                remove
                {
                    EventHandler<WatchlistCompaniesRequestedEventArgs> current1;
                    EventHandler<WatchlistCompaniesRequestedEventArgs> current2 = watchlistCompaniesRequested;
                    do
                    {
                        current1 = current2;
                        // Delegate.Remove takes out the last occurrence of the handler and returns
                        // the list unchanged if the handler was never added, so removing an
                        // unknown handler is harmless.
                        EventHandler<WatchlistCompaniesRequestedEventArgs> handler = (EventHandler<WatchlistCompaniesRequestedEventArgs>)System.Delegate.Remove(current1, value);
                        current2 = System.Threading.Interlocked.CompareExchange(ref watchlistCompaniesRequested, handler, current1);
                    }
                    while ((object)current2 != (object)current1);
                }
            }      
            public event EventHandler<CompanyChangedEventArgs> CompanySelected
            {
                add
                {
                    EventHandler<CompanyChangedEventArgs> current1;
                    EventHandler<CompanyChangedEventArgs> current2 = companySelected;
                    do
                    {
                        current1 = current2;
                        EventHandler<CompanyChangedEventArgs> handler = (EventHandler<CompanyChangedEventArgs>)System.Delegate.Combine(current1, value);
                        current2 = System.Threading.Interlocked.CompareExchange(ref companySelected, handler, current1);
                    }
                    while ((object)current2 != (object)current1);
                }
                remove
                {
                    EventHandler<CompanyChangedEventArgs> current1;
                    EventHandler<CompanyChangedEventArgs> current2 = companySelected;
                    do
                    {
                        current1 = current2;
                        EventHandler<CompanyChangedEventArgs> handler = (EventHandler<CompanyChangedEventArgs>)System.Delegate.Remove(current1, value);
                        current2 = System.Threading.Interlocked.CompareExchange(ref companySelected, handler, current1);
                    }
                    while ((object)current2 != (object)current1);
                }
            }       
            public event EventHandler<PreviousCompanyEventArgs> PreviousCompanyRequested
            {
                add
                {
                    EventHandler<PreviousCompanyEventArgs> current1;
                    EventHandler<PreviousCompanyEventArgs> current2 = previousCompanyRequested;
                    do
                    {
                        current1 = current2;
                        EventHandler<PreviousCompanyEventArgs> handler = (EventHandler<PreviousCompanyEventArgs>)System.Delegate.Combine(current1, value);
                        current2 = System.Threading.Interlocked.CompareExchange(ref previousCompanyRequested, handler, current1);
                    }
                    while ((object)current2 != (object)current1);
                }
                remove
                {
                    EventHandler<PreviousCompanyEventArgs> current1;
                    EventHandler<PreviousCompanyEventArgs> current2 = previousCompanyRequested;
                    do
                    {
                        current1 = current2;
                        EventHandler<PreviousCompanyEventArgs> handler = (EventHandler<PreviousCompanyEventArgs>)System.Delegate.Remove(current1, value);
                        current2 = System.Threading.Interlocked.CompareExchange(ref previousCompanyRequested, handler, current1);
                    }
                    while ((object)current2 != (object)current1);
                }
            }      
            public event EventHandler<NextCompanyEventArgs> NextCompanyRequested
            {
                add
                {
                    EventHandler<NextCompanyEventArgs> current1;
                    EventHandler<NextCompanyEventArgs> current2 = nextCompanyRequested;
                    do
                    {
                        current1 = current2;
                        EventHandler<NextCompanyEventArgs> handler = (EventHandler<NextCompanyEventArgs>)System.Delegate.Combine(current1, value);
                        current2 = System.Threading.Interlocked.CompareExchange(ref nextCompanyRequested, handler, current1);
                    }
                    while ((object)current2 != (object)current1);
                }
                remove
                {
                    EventHandler<NextCompanyEventArgs> current1;
                    EventHandler<NextCompanyEventArgs> current2 = nextCompanyRequested;
                    do
                    {
                        current1 = current2;
                        EventHandler<NextCompanyEventArgs> handler = (EventHandler<NextCompanyEventArgs>)System.Delegate.Remove(current1, value);
                        current2 = System.Threading.Interlocked.CompareExchange(ref nextCompanyRequested, handler, current1);
                    }
                    while ((object)current2 != (object)current1);
                }
            }
        /// <summary>
        /// InitializeComponent sets the control's size and component container before InitDesigner
        /// adds the children.
        /// </summary>
        public ChartHorizontalNaviagtorControl()
        {
            InitializeComponent();
            InitDesigner();
        }

        void InitDesigner()
        {
            btnNextCompany = new System.Windows.Forms.Button();
            cmboPreviewWatchlistCompanies = new CustomComboBox(null);
            lblCurrentCompany = new LabelWithArrowControl();
            btnPreviousCompany = new System.Windows.Forms.Button();

            // Layout is suspended while the bounds and anchors of all four children are set, then
            // resumed once after they are added.
            this.SuspendLayout();

            this.btnPreviousCompany.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnPreviousCompany.BackgroundImageLayout = ImageLayout.Center;
            this.btnPreviousCompany.FlatAppearance.BorderSize = 0;
            this.btnPreviousCompany.FlatStyle = FlatStyle.Flat;
            this.btnPreviousCompany.Location = new Point(0, 0);
            this.btnPreviousCompany.Size = new Size(24, 20);
            this.btnPreviousCompany.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnPreviousCompany.UseVisualStyleBackColor = true;
            this.btnPreviousCompany.Image = Main.CurrentTheme.Chart_Scrollbar_ExtraSpaceLeft;
            this.btnPreviousCompany.Click += new EventHandler(this.BtnPreviousCompany_Click);
            //
            // cmboCompanies
            //
            this.cmboPreviewWatchlistCompanies.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmboPreviewWatchlistCompanies.BackgroundImageLayout = ImageLayout.Center;
            this.cmboPreviewWatchlistCompanies.Location = new Point(24, 0);
            this.cmboPreviewWatchlistCompanies.Size = new Size(90, 21);
            // The combo and the label read GlobalFlags.IsArabic once, here at construction.
            this.cmboPreviewWatchlistCompanies.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            this.cmboPreviewWatchlistCompanies.Click += new System.EventHandler(cmboPreviewWatchlistCompanies_Click);
            this.cmboPreviewWatchlistCompanies.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(cmboPreviewWatchlistCompanies_SelectedIndexChanged);
            
            //
            //  cmboCompaniesDisplay
            //
            this.lblCurrentCompany.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lblCurrentCompany.BackgroundImageLayout = ImageLayout.Center;
            // The label copies the combo's location and size so the two sit in exactly the same
            // rectangle; which one shows depends on the z-order set at the end of this method.
            this.lblCurrentCompany.Location = this.cmboPreviewWatchlistCompanies.Location;
            this.lblCurrentCompany.Size = this.cmboPreviewWatchlistCompanies.Size;
            this.lblCurrentCompany.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            
            //
            //  btnNextComapny
            //
            this.btnNextCompany.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNextCompany.BackgroundImageLayout = ImageLayout.Center;
            this.btnNextCompany.FlatAppearance.BorderSize = 0;
            this.btnNextCompany.FlatStyle = FlatStyle.Flat;
            this.btnNextCompany.Location = new Point(90, 0);
            this.btnNextCompany.Size = new Size(70, 21);
            this.btnNextCompany.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnNextCompany.UseVisualStyleBackColor = true;
            this.btnNextCompany.Image = Main.CurrentTheme.Chart_Scrollbar_ExtraSpaceRight;
            this.btnNextCompany.Click += new EventHandler(this.BtnNextCompany_Click);
            
            // WinForms draws earlier-added controls on top, so this order alone would put the
            // label above the combo.
            this.Controls.Add(this.btnPreviousCompany);
            this.Controls.Add(this.lblCurrentCompany);
            this.Controls.Add(this.cmboPreviewWatchlistCompanies);
            this.Controls.Add(this.btnNextCompany);
            this.ResumeLayout(false);
            this.PerformLayout();

            // Moves the combo above the label, which undoes the effect of the add order.
            this.cmboPreviewWatchlistCompanies.BringToFront();
        }

        /// <summary>
        /// Sends the selected item's ItemValue, the untrimmed symbol, rather than the trimmed text
        /// shown in the list; the event is only raised when someone has subscribed.
        /// </summary>
        void cmboPreviewWatchlistCompanies_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            var item = (ExtendedComboBoxItem)cmboPreviewWatchlistCompanies.SelectedItem;
            string symbol = item.ItemValue;
            if (companySelected != null)
            {
                var args = new CompanyChangedEventArgs(symbol);
                this.companySelected.Invoke(this, args);
            }
        }

        /// <summary>
        /// When the dropdown is already open, the click only clears the items. Otherwise the combo
        /// is cleared, the subscriber is asked for the list, and if there is no subscriber or the
        /// list is null or empty, the combo is left empty.
        /// </summary>
        void cmboPreviewWatchlistCompanies_Click(object sender, System.EventArgs e)
        {
            var cmbo = cmboPreviewWatchlistCompanies;
            if (cmbo.IsDropDownShown)
            {
                cmbo.Items.Clear();
                return;
            }
            cmbo.Items.Clear();
            cmbo.ForceCloseDropDownMenu = true;
            if (watchlistCompaniesRequested == null)
            {
                return;
            }

            var args = new WatchlistCompaniesRequestedEventArgs();
            // The handler runs synchronously and must set WatchlistCompanies and CompanySymbol on
            // this same args object, because both are read right after it returns.
            this.watchlistCompaniesRequested(this, args);
            var list = args.WatchlistCompanies;
            if (list == null || list.Count == 0)
            {
                return;
            }

            FillCompanies(list);
            // Selects the subscriber's current symbol among the freshly loaded items; if that
            // symbol is not in the list, nothing is selected.
            SetSelectedItem(args.CompanySymbol);
        }

        /// <summary>
        /// Each string becomes an item whose value is the raw string and whose display text is its
        /// TrimAbbreviation form; duplicate strings become separate items.
        /// </summary>
        private void FillCompanies(List<string> companiesInfo)
        {
            var cmbo = cmboPreviewWatchlistCompanies;
            cmbo.Items.Clear();
            foreach (var item in companiesInfo)
            {
         
                cmbo.Items.Add(new ExtendedComboBoxItem(item, StringSearchUtil.TrimAbbreviation(item)));
            }
        }

        /// <summary>
        /// Set-only. It shows the trimmed text in the label and replaces the whole combo list with
        /// one item holding the raw value, selected at index 0. The combo therefore holds just this
        /// one entry until the next dropdown click reloads the list.
        /// </summary>
        public string CompanySymbol
        {
            set
            {
                string text = StringSearchUtil.TrimAbbreviation(value);
                this.lblCurrentCompany.SelectedText = text;
                this.cmboPreviewWatchlistCompanies.Items.Clear();
                this.cmboPreviewWatchlistCompanies.Items.Add(new ExtendedComboBoxItem(value, text));
                this.cmboPreviewWatchlistCompanies.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Matches on ItemValue with exact string equality. There is no break, so when several
        /// items share the value the last one ends up selected, and when none match the current
        /// selection stays as it is.
        /// </summary>
        private void SetSelectedItem(string  companySymbol)
        {
            foreach (ExtendedComboBoxItem row in cmboPreviewWatchlistCompanies.Items)
            {
                if (row.ItemValue != companySymbol)
                {
                    continue;
                }

                cmboPreviewWatchlistCompanies.SelectedItem = row;
            }
        }

        private void BtnPreviousCompany_Click(object sender, System.EventArgs e)
        {
            this.FireSelectPreviousCompany();
        }

        /// <summary>
        /// Public so callers can step without a button click. The handler writes the target symbol
        /// into the args, and the control then selects it among the combo's current items. After
        /// the CompanySymbol setter those items are only the single current company, so a different
        /// symbol finds no match there.
        /// </summary>
        public void FireSelectPreviousCompany()
        {
            if (previousCompanyRequested != null)
            {
                var args = new PreviousCompanyEventArgs();
                this.previousCompanyRequested(this, args);
                string symbol = args.CompanySymbol;
                SetSelectedItem(symbol);
            }
        }

        private void BtnNextCompany_Click(object sender, System.EventArgs e)
        {
            this.FireSelectNextCompany();
        }

        /// <summary>
        /// Mirrors FireSelectPreviousCompany for the next-company event, with the same selection
        /// behaviour.
        /// </summary>
        public void FireSelectNextCompany()
        {
            if (nextCompanyRequested != null)
            {
                var args = new NextCompanyEventArgs();
                this.nextCompanyRequested(this, args);
                string symbol = args.CompanySymbol;
                SetSelectedItem(symbol);
            }
        }

        /// <summary>
        /// Only the component container is disposed here; child controls in Controls are disposed
        /// by the base Control.Dispose.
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
        /// Creates the component container, uses font-based auto-scaling and sets the default size
        /// of 140 by 20.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new Size(140, 20);
        }
    }

    /// <summary>
    /// Carries the untrimmed symbol of the picked combo item. The control does not read the args
    /// back after raising the event, so a handler that changes CompanySymbol has no effect on the
    /// control.
    /// </summary>
    public class CompanyChangedEventArgs : EventArgs
    {
        private string _symbol;

        public string CompanySymbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        /// <summary>
        /// Assigns through the property so the constructor and later setters share one path.
        /// </summary>
        public CompanyChangedEventArgs(string symbol)
        {
            CompanySymbol = symbol;
        }
    }
}
