/*
 * Presents a company search box: a docked SearchTextBoxControl with editing turned off, whose
 * clicks, key downs and key presses open a company search popup. The popup is built by
 * SearchCompanyService and shown over the parent form through ToolTipService. Typed letters and
 * digits are buffered in _searchTextboxTextChanges and passed to the popup as its search text,
 * while other keys reopen it on the symbol already shown. When the popup reports a selection, a
 * clear or a close, the matching handler hides it and empties the buffer. Selection and clear also
 * update Text and SelectedCompany before raising ItemSelected or ClearRequested.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Market;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.ToolTips;
using ObtaRia;

namespace FenvoVo.CustomControls.AutoCompleteTextBox
{
    public class CustomAutoCompleteTextBoxControl : UserControl, IPainter
    {
        public delegate void ItemSelectedEventHandler(CompanyRowInfo companyInfo);

        public delegate void ClearEventHandler();

        /// <summary>
        /// Raised only when the user picks a company in the popup; SetSelectedItem changes the
        /// selection without raising it.
        /// </summary>
        public event ItemSelectedEventHandler ItemSelected;

        /// <summary>
        /// Raised after the popup's clear action has emptied Text and set SelectedCompany to null.
        /// </summary>
        public event ClearEventHandler ClearRequested;

        private CompanyRowInfo _selectedCmp;
        private FontMapper _font;
        private ExcludedCompanies _excludedCompanies;
        private SearchTextBoxControl _searchTextbox;
        /// <summary>
        /// Characters typed since the popup was last opened by a click or key down, or since the
        /// last select, clear or close. Their concatenation becomes the popup's search text.
        /// </summary>
        private List<Char> _searchTextboxTextChanges;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Reports the focus of the inner search control rather than of this UserControl.
        /// </summary>
        public bool ContainsFocus
        {
            get
            {
                return _searchTextbox.ContainsFocus;
            }
        }

        public bool IsStreched
        {
            get { return _searchTextbox.IsStreched; }
            set { _searchTextbox.IsStreched = value; }
        }

        /// <summary>
        /// Reads and writes the inner text box, bypassing this control's own Text. The value is
        /// normally "symbol - name" or DefaultText.
        /// </summary>
        public string Text
        {
            get { return _searchTextbox.InnerTextBox.Text; }
            set { _searchTextbox.InnerTextBox.Text = value; }
        }

        public string DefaultText
        {
            get { return _searchTextbox.DefaultText; }
            set { _searchTextbox.DefaultText = value; }
        }

        public CompanyRowInfo SelectedCompany
        {
            get { return _selectedCmp; }
            // Private setter: the selection changes only through SetSelectedItem and the popup
            // handlers.
            private set { _selectedCmp = value; }
        }

        /// <summary>
        /// Holds a FontMapper rather than a Font; its NonResizableFont is what reaches the inner
        /// text box.
        /// </summary>
        public FontMapper Font
        {
            get { return _font; }
            set { _font = value; }
        }

        public CustomAutoCompleteTextBoxControl(ExcludedCompanies excludedCompanies = ExcludedCompanies.None)
        {
            BackColor = System.Drawing.Color.Transparent;
            // Must be set before InitDesigner, which reads Font.NonResizableFont for the text box.
            this.Font = ObtaRia.Main.CurrentTheme.SmallFont;

            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitializeComponent();

            // instantiate
            InitDesigner();
            _excludedCompanies = excludedCompanies;
            _searchTextboxTextChanges = new List<Char>();

            this.Disposed += CustomAutoCompleteTextBoxControl_Disposed;
        }

        void InitDesigner()
        {
            this._searchTextbox = new SearchTextBoxControl();

            this.SuspendLayout();

            this._searchTextbox.Dock = DockStyle.Fill;
            this._searchTextbox.AllowEditing = false;
            this._searchTextbox.TextBoxFont = Font.NonResizableFont;
            this._searchTextbox.MouseDown += SearchTextBox_MouseDown;
            // Key downs use the mouse-down handler, so a key down also clears the buffer and opens
            // the popup with the current symbol preselected.
            this._searchTextbox.KeyDown += this.SearchTextBox_MouseDown;
            this._searchTextbox.KeyPressed += SearchTextBox_KeyPress;
            // 
            // SearchTextBoxControl
            // 
            this.Controls.Add(this._searchTextbox);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Looks the symbol up through SearchCompanyService. An unknown symbol leaves Text and
        /// SelectedCompany unchanged. Otherwise the box shows "symbol - name", forced right-to-left
        /// when GlobalFlags.IsArabic is set, and ItemSelected is not raised.
        /// </summary>
        public void SetSelectedItem(String symbol)
        {
            SearchableCompanyInfo selectedCmp = SearchCompanyService.Instance.GetSearchableCompany(symbol);
            if (selectedCmp == null)
            {
                return;
            }

            this.SelectedCompany = selectedCmp.Details;

            this.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(
                GlobalFlags.IsArabic, string.Format("{0} - {1}", selectedCmp.Details.SymbolWithoutAbrv, selectedCmp.Details.Name));
        }

        public void SelectAll()
        {
            _searchTextbox.InnerTextBox.SelectAll();
        }

        /// <summary>
        /// Each call builds a new popup, subscribes this control to its three events and shows it
        /// at Point.Empty over the parent form. The buffer is cleared first so that later typing
        /// starts a fresh search.
        /// </summary>
        private void SearchTextBox_MouseDown(object sender, EventArgs e)
        {
            if (_searchTextboxTextChanges != null)
            {
                _searchTextboxTextChanges.Clear();
            }
            SearchByCompanyInfoToolTip searchByCompanyInfoToolTip =
                    SearchCompanyService.Instance.CreateSearchByCmpanyInfoToolTip(
                    _excludedCompanies);
            searchByCompanyInfoToolTip.SelectSearchableText = true;
            // Seeds the popup with the symbol currently shown, or with null while the box still
            // shows DefaultText.
            searchByCompanyInfoToolTip.SelectedSymbol = ExtracrSelectedSymbolWithoutAbrv();
            searchByCompanyInfoToolTip.CompanySelected += SearchByCompanyInfoToolTip_CompanySelected;
            searchByCompanyInfoToolTip.ClearRequested += SearchByCompanyInfoToolTip_ClearRequested;
            searchByCompanyInfoToolTip.CloseRequested += SearchByCompanyInfoToolTip_CloseRequested;

            ToolTipService.Instance.Show(searchByCompanyInfoToolTip, this.ParentForm, Point.Empty);
        }

        /// <summary>
        /// Builds a new popup on every key press. A letter or digit is appended to the buffer, and
        /// the whole buffer becomes the search text without preselection. Any other key keeps the
        /// buffer and seeds the popup with the symbol parsed from Text, preselected. For example,
        /// after "A" and "B", pressing "C" searches "ABC", while pressing Space searches the symbol
        /// in Text.
        /// </summary>
        private void SearchTextBox_KeyPress(KeyPressEventArgs e)
        {
            SearchByCompanyInfoToolTip searchByCompanyInfoToolTip =
                    SearchCompanyService.Instance.CreateSearchByCmpanyInfoToolTip(
                    _excludedCompanies);

            string value = string.Empty;
            if (char.IsLetterOrDigit(e.KeyChar))
            {
                searchByCompanyInfoToolTip.SelectSearchableText = false;
                _searchTextboxTextChanges.Add(e.KeyChar);
                if (_searchTextboxTextChanges != null && _searchTextboxTextChanges.Count > 0)
                {
                    // The first buffered character starts value and the loop appends the rest.
                    // Typing "A","B","C" gives "ABC".
                    value = _searchTextboxTextChanges[0].ToString();
                    for (int i = 0; i < _searchTextboxTextChanges.Count; i++)
                    {
                        if (i != 0)
                        {
                            value += _searchTextboxTextChanges[i].ToString();
                        }
                    }
                }
            }
            else
            {

                value = ExtracrSelectedSymbolWithoutAbrv();
                searchByCompanyInfoToolTip.SelectSearchableText = true;
            }
            searchByCompanyInfoToolTip.SelectedSymbol = value;
            searchByCompanyInfoToolTip.CompanySelected += this.SearchByCompanyInfoToolTip_CompanySelected;
            searchByCompanyInfoToolTip.ClearRequested += this.SearchByCompanyInfoToolTip_ClearRequested;
            searchByCompanyInfoToolTip.CloseRequested += this.SearchByCompanyInfoToolTip_CloseRequested;

            ToolTipService.Instance.Show(searchByCompanyInfoToolTip, this.ParentForm, Point.Empty);
        }

        /// <summary>
        /// Returns null while Text equals DefaultText; otherwise it returns everything before the
        /// first '-', trimmed. "1010 - Some Bank" gives "1010", and an empty Text gives an empty
        /// string.
        /// </summary>
        private string ExtracrSelectedSymbolWithoutAbrv()
        {
            if (Text == DefaultText)
            {
                return null;
            }
            string[] arr = Text.Split('-');

            return arr.Length == 0 ? null : arr[0].Trim();
        }

        /// <summary>
        /// Hides the popup and empties the buffer before updating state, so the next search starts
        /// fresh. Text is then rebuilt as "symbol - name", and subscribers receive the same
        /// CompanyRowInfo.
        /// </summary>
        private void SearchByCompanyInfoToolTip_CompanySelected(CompanyRowInfo selectedCompany)
        {
            ToolTipService.Instance.Hide(ToolTipType.SearchByCompanyInfo);

            if (_searchTextboxTextChanges != null)
            {
                _searchTextboxTextChanges.Clear();
            }

            this.SelectedCompany = selectedCompany;
            this.Text = string.Format("{0} - {1}", selectedCompany.SymbolWithoutAbrv, selectedCompany.Name);

            if (ItemSelected != null)
            {
                ItemSelected.Invoke(selectedCompany);
            }
        }

        /// <summary>
        /// Order matters to listeners: by the time ClearRequested fires, Text is empty and
        /// SelectedCompany is null.
        /// </summary>
        private void SearchByCompanyInfoToolTip_ClearRequested()
        {
            ToolTipService.Instance.Hide(ToolTipType.SearchByCompanyInfo);
            if (_searchTextboxTextChanges != null)
            {
                _searchTextboxTextChanges.Clear();
            }
            this.Text = string.Empty;
            this.SelectedCompany = null;

            if (ClearRequested != null)
            {
                ClearRequested.Invoke();
            }
        }

        /// <summary>
        /// Closing keeps the current Text and SelectedCompany; only the popup and the buffer are
        /// reset.
        /// </summary>
        private void SearchByCompanyInfoToolTip_CloseRequested()
        {
            ToolTipService.Instance.Hide(ToolTipType.SearchByCompanyInfo);
            if (_searchTextboxTextChanges != null)
            {
                _searchTextboxTextChanges.Clear();
            }
        }

        /// <summary>
        /// Hides the search popup so it is not left open after this control is disposed.
        /// </summary>
        private void CustomAutoCompleteTextBoxControl_Disposed(object sender, EventArgs e)
        {
            ToolTipService.Instance.Hide(ToolTipType.SearchByCompanyInfo);
        }

        /// <summary>
        /// Painting is delegated to DrawingUtils.paintMe, which receives this control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);                       
        }
        
        /// <summary>
        /// IPainter member: runs the base paint and reapplies Font.NonResizableFont to the inner
        /// text box, so a FontMapper assigned through Font reaches the text box whenever this runs.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            base.OnPaint(e);
            _searchTextbox.TextBoxFont = Font.NonResizableFont;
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
            this.Height = 26;
        }

        #endregion Component Designer generated code

        #endregion Designer Generated Code
    }
}
