/*
 * A search box whose suggestions come from a lookup the caller supplies. Each distinct edit of the
 * inner ArabicNumTextBox passes the text and the SetAutoCompleteItems callback to the delegate
 * given to the constructor, and that callback fills the AutocompleteThemeMenu and shows it under
 * the box. Picking a suggestion, or pressing Enter while no list is shown, writes the chosen text
 * back through Text and raises ItemSelected; an Enter that matches nothing raises ClearSelected.
 * DefaultText is written into the box as real text on leave and removed on enter. DoPaintMe paints
 * the frame and icon and positions the inner box on every paint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.Controls;
using FenvoVo.AutoCompleteMenu;
using ObtaRia;

namespace FenvoVo.CustomControls
{
    /// <summary>
    /// Colours, search image and font are copied from ObtaRia.Main.CurrentTheme once, in the
    /// constructor; afterwards only the two back-colour properties change any of them.
    /// </summary>
    public class AutoCompleteTextBox_ServerSource : UserControl, IPainter
    {
        #region Designer Variables

        /// <summary>
        /// Created in InitializeComponent. The constructor configures it, and the text-change path
        /// feeds it items, so it must exist before either of them runs.
        /// </summary>
        internal FenvoVo.AutoCompleteMenu.AutocompleteThemeMenu autocompleteThemeMenu;

        #endregion

        #region Delegates

        /// <summary>
        /// The lookup receives the typed key and must call the callback with its results. The
        /// control does not wait for it, so results are applied whenever the callback runs, whether
        /// at once or later.
        /// </summary>
        public delegate void DelegateGetSearchResult(string key, DelegateGetSearchResultCallBack callBack);
        /// <summary>
        /// SetAutoCompleteItems may insert the typed text into this same list, so a list the caller
        /// keeps can change.
        /// </summary>
        public delegate void DelegateGetSearchResultCallBack(List<string> lstSearchResult);

        #endregion

        #region Events

        /// <summary>
        /// Subscribers get the menu's SelectedEventArgs after a menu pick, but null when the event
        /// is raised from the Enter key in TextBox_KeyDown, so e may be null.
        /// </summary>
        public delegate void ItemSelectedEventHandler(object sender, SelectedEventArgs e);
        public delegate void ClearSelectedEventHandler(object sender, SelectedEventArgs e);

        public event ItemSelectedEventHandler ItemSelected
        {
            add { itemSelectedHandler += value; }
            remove { itemSelectedHandler -= value; }
        }

        public event ClearSelectedEventHandler ClearSelected
        {
            add { clearSelectedHandler += value; }
            remove { clearSelectedHandler -= value; }
        }

        #endregion

        #region Var

        private Color mColorTextBoxBackColor;
        private Color mColorTextBoxSearchBackColor;
        private Color mColorSelectedItemBorderColor;
        private Color mColorSelectedItemBackColor1;
        private Color mColorSelectedItemBackColor2;
        private Color mColorForeground;
        private Color mColorBorderColor;
        private Image mImageSearch;
        private FontMapper mFont;

        /// <summary>
        /// Backing delegates for the explicit ItemSelected and ClearSelected events.
        /// </summary>
        ItemSelectedEventHandler itemSelectedHandler;
        ClearSelectedEventHandler clearSelectedHandler;

        /// <summary>
        /// Holds the typed text. Text, the placeholder logic and the menu all act on this box
        /// rather than on the user control itself.
        /// </summary>
        private TextBox _InnerTextBox;
        private Rectangle rectSearchImage;
        private string _defaultText = "";

        private DelegateGetSearchResult getSearchResultDelegate;

        /// <summary>
        /// Text of the last lookup sent. An edit that leaves the box at this same text sends
        /// nothing. It is not cleared after construction, so putting the box straight back to that
        /// text, for example by paste, sends no new request.
        /// </summary>
        string lastTyped = "";

        #endregion

        #region Properties

        public Color TextBoxBackColor
        {
            get
            {
                return mColorTextBoxBackColor;
            }
            set
            {
                // Also recolours the inner box and the suggestion list, replacing the separate
                // menu colour the constructor gave the list.
                mColorTextBoxBackColor = value;
                _InnerTextBox.BackColor = value;

                autocompleteThemeMenu.ListView.BackColor = value;
            }
        }

        public Color TextBoxSearchBackColor
        {
            get
            {
                return mColorTextBoxSearchBackColor;
            }
            set
            {
                // DoPaintMe fills the outer rounded frame, icon side included, with this colour.
                // The setter writes the same inner box and list colours as TextBoxBackColor, and
                // no Invalidate is called here.
                mColorTextBoxSearchBackColor = value;
                _InnerTextBox.BackColor = value;

                autocompleteThemeMenu.ListView.BackColor = value;
            }
        }

        #endregion


        #region Public Properties

        public string DefaultText
        {
            get { return _defaultText; }
            set
            {
                _defaultText = value;
                Invalidate();

                // Calling OnLeaving puts the new placeholder in at once if the box is blank; a box
                // still showing the previous placeholder keeps that old text.
                OnLeaving(this, new EventArgs());
            }
        }

        public override string Text
        {
            get
            {
                // Falls back to base.Text while the inner box does not exist yet, as during
                // construction. While the placeholder is shown, it is what this returns.
                return _InnerTextBox != null ? _InnerTextBox.Text : base.Text;
            }
            set
            {
                // Writes both copies. The inner write raises TextChanged, so it can start a new
                // lookup. The inner box must already exist.
                base.Text = value;
                _InnerTextBox.Text = value;
            }
        }



        #endregion


        #region Constructors

        public AutoCompleteTextBox_ServerSource(DelegateGetSearchResult delegateGetSearchResult)
        {
            mColorTextBoxBackColor = ObtaRia.Main.CurrentTheme.AutoCompleteTextBox_BackColor;
            mColorTextBoxSearchBackColor = ObtaRia.Main.CurrentTheme.AutoCompleteTextBox_SearchBackColor;
            mColorSelectedItemBorderColor = ObtaRia.Main.CurrentTheme.AutoCompleteTextBox_SelectedItemBorderColor;
            mColorSelectedItemBackColor1 = ObtaRia.Main.CurrentTheme.AutoCompleteTextBox_SelectedItemBackColor1;
            mColorSelectedItemBackColor2 = ObtaRia.Main.CurrentTheme.AutoCompleteTextBox_SelectedItemBackColor2;
            mColorForeground = ObtaRia.Main.CurrentTheme.AutoCompleteTextBox_ForeColor;
            mColorBorderColor = ObtaRia.Main.CurrentTheme.AutoCompleteTextBox_BorderColor;
            mImageSearch = ObtaRia.Main.CurrentTheme.AutoCompleteTextBox_SearchImage;
            mFont = ObtaRia.Main.CurrentTheme.SmallFont;
            _defaultText = "";
            lastTyped = "";
            // Starts true so that the first mouse-up in the box selects all existing text.
            skippCheckMouseUp = true;

            getSearchResultDelegate = delegateGetSearchResult;
            // Must run before the menu lines below: it creates autocompleteThemeMenu and hooks the
            // Disposed handler.
            InitializeComponent();
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);


            _InnerTextBox = new ArabicNumTextBox();
            _InnerTextBox.MouseDoubleClick += new MouseEventHandler(OnDoubleClick);
            _InnerTextBox.Dock = DockStyle.None;
            _InnerTextBox.BorderStyle = BorderStyle.None;
            _InnerTextBox.Multiline = false;
            _InnerTextBox.AutoSize = false;
            _InnerTextBox.BackColor = TextBoxBackColor;
            _InnerTextBox.ForeColor = mColorForeground;
            _InnerTextBox.Font = mFont.NonResizableFont;
            // The first mouse-up after a focus loss selects all, and text changes drive the
            // lookup.
            _InnerTextBox.MouseUp += new MouseEventHandler(TextBoxMouseUp);
            _InnerTextBox.LostFocus += new EventHandler(TextBoxLostFocus);
            _InnerTextBox.KeyDown += TextBox_KeyDown;
            _InnerTextBox.TextChanged += TextBoxOnTextChanged;
            Controls.Add(_InnerTextBox);

            this.BackColor = Color.Transparent;
            autocompleteThemeMenu.MinFragmentLength = 1;
            autocompleteThemeMenu.AppearInterval = 100;
            // Initial cap only; UpdateControlsLocation widens it to the control's width on every
            // paint.
            autocompleteThemeMenu.MaximumSize = new Size(240, 250);
            autocompleteThemeMenu.LeftPadding = 5;
            autocompleteThemeMenu.Font = mFont.Font;
            autocompleteThemeMenu.BorderColor = mColorBorderColor;
            autocompleteThemeMenu.ListView.ItemHeight = 30;
            autocompleteThemeMenu.ListView.SelectedItemBorderColor = mColorSelectedItemBorderColor;
            autocompleteThemeMenu.ListView.SelectedItemBackColor1 = mColorSelectedItemBackColor1;
            autocompleteThemeMenu.ListView.SelectedItemBackColor2 = mColorSelectedItemBackColor2;
            autocompleteThemeMenu.ListView.BackColor = ObtaRia.Main.CurrentTheme.AutoCompleteTextBox_MenuBackColor;

            autocompleteThemeMenu.ListView.ForeColor = mColorForeground;
            var sb = autocompleteThemeMenu.ListView.getCustomScrollBar();
            sb.ThemeArrowMouseIdleColor = ObtaRia.Main.CurrentTheme.ScrollBarArrowColorIdle;
            sb.ThemeArrowMouseOverColor = ObtaRia.Main.CurrentTheme.ScrollBarArrowColorHover;
            sb.ThemeBackColor = ObtaRia.Main.CurrentTheme.ScrollBarBackColor;
            sb.ThemeBorderColor = ObtaRia.Main.CurrentTheme.ScrollBarThumbBorderColor;
            sb.ThemeDashedEndColor = ObtaRia.Main.CurrentTheme.ScrollBarThumbLineColor2;
            sb.ThemeDashesStartColor = ObtaRia.Main.CurrentTheme.ScrollBarThumbLineColor1;
            sb.ThemeThumbHoverBackColor = ObtaRia.Main.CurrentTheme.ScrollBarThumbColorMouseOver;
            sb.ThemeThumbIdleBackColor = ObtaRia.Main.CurrentTheme.ScrollBarThumbColorIdle;
            
            // Placeholder handling is tied to the user control's Enter and Leave, not to the inner
            // box's focus events.
            this.Enter += this.OnEntering;
            this.Leave += this.OnLeaving;

            autocompleteThemeMenu.Selected += ctrlItemSelected;
        }

        #endregion


        #region AutoComplete Events Handler
        /// <summary>
        /// Sends one lookup per distinct edit, skipping empty text, the placeholder and a repeat of
        /// lastTyped. Example: typing a, then ab sends a and ab; deleting back to a sends a again,
        /// because lastTyped is ab by then.
        /// </summary>
        void TextBoxOnTextChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(_InnerTextBox.Text) || _InnerTextBox.Text == DefaultText || _InnerTextBox.Text == lastTyped)
            {
                return;
            }

            lastTyped = _InnerTextBox.Text;
            // Choosing a menu item also comes back here through Text, which sends a lookup for the
            // chosen text unless it equals lastTyped.
            getSearchResultDelegate(_InnerTextBox.Text, SetAutoCompleteItems);
        }

        /// <summary>
        /// Turns the results into menu items and shows the menu under the inner box. It reads the
        /// box's current text, which can differ from the key that was sent if the user kept typing.
        /// lstItems must not be null.
        /// </summary>
        private void SetAutoCompleteItems(List<string> lstItems)
        {
            var lstSubStrAutocompleteItem = new List<SubstringAutocompleteItem>();
            string text = InnerTextBox.Text;
            // The typed text goes first unless it is empty, the placeholder or already a result,
            // so it can be chosen itself. Example: results alpha, beta for typed al give al,
            // alpha, beta; typed alpha gives alpha, beta.
            if (!String.IsNullOrEmpty(text) && text != DefaultText && !lstItems.Contains(text))
            {
                lstItems.Insert(0, text);
            }

            foreach (var sItem in lstItems)
            {

                var item = new SubstringAutocompleteItem(sItem, sItem);
                item.MenuText = sItem;
                item.CustomFont = mFont;
                lstSubStrAutocompleteItem.Add(item);
            }

            autocompleteThemeMenu.SetAutocompleteItems(lstSubStrAutocompleteItem);
            autocompleteThemeMenu.SetAutocompleteMenu(_InnerTextBox, null);
            autocompleteThemeMenu.SetAutocompleteMenu(this._InnerTextBox, this.autocompleteThemeMenu);
            autocompleteThemeMenu.Show(this._InnerTextBox, false);
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Places the inner box and the icon area for the current direction. Example with Width
        /// 200: left-to-right puts the box at x 33, width 165, and the icon area at 2 to 28.
        /// Right-to-left puts the box at x 3, width 162, and the icon area at 173 to 199.
        /// </summary>
        private void UpdateControlsLocation()
        {
            if (RightToLeft == RightToLeft.Yes)
            {
                _InnerTextBox.Location = new Point(3, 5); ;
                _InnerTextBox.Size = new Size(this.Width - 38, Height - 10);
                rectSearchImage = new Rectangle(Width - 27, 2, 26, Height - 8);
            }
            else
            {
                _InnerTextBox.Location = new Point(33, 5); ;
                _InnerTextBox.Size = new Size(this.Width - _InnerTextBox.Location.X - 2, Height - 10);
                rectSearchImage = new Rectangle(2, 2, 26, Height - 6);
            }

            // Lets the suggestion list grow as wide as the control, capped at 250 pixels high.
            autocompleteThemeMenu.MaximumSize = new Size(Width, 250);
        }

        public TextBox InnerTextBox
        {
            get { return _InnerTextBox; }
        }

        public override RightToLeft RightToLeft
        {
            get
            {
                return base.RightToLeft;
            }
            set
            {
                base.RightToLeft = value;

                // Only Yes is passed on to the inner box and the menu; any other value leaves
                // their direction as it was.
                if (this.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
                {
                    this._InnerTextBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                    this.autocompleteThemeMenu.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                }
            }
        }

        /// <summary>
        /// Writes the picked text back, raises ItemSelected with the menu's args, then selects all
        /// so that further typing replaces the choice.
        /// </summary>
        void ctrlItemSelected(object sender, SelectedEventArgs e)
        {
            this.Text = e.Item.Text;

            if (itemSelectedHandler != null)
                itemSelectedHandler(this, e);

            _InnerTextBox.SelectAll();
        }


        /// <summary>
        /// Empties the box and posts the key code to the inner box as a window message. PostMessage
        /// only queues it, so it is handled after this method returns, by which time the box is
        /// empty and the control has been asked for focus.
        /// </summary>
        public void ReceiveKeyDown(Int32 key)
        {
            this.Text = "";
            Win32Functions.PostMessage(_InnerTextBox.Handle, 0x0100, (IntPtr)key, (IntPtr)1);
            this.Focus();
        }

        #endregion


        #region Event Handlers

        void OnDoubleClick(object sender, MouseEventArgs e)
        {
            _InnerTextBox.SelectAll();
        }

        public void OnEntering(object sender, EventArgs e)
        {
            if (_InnerTextBox.Text == _defaultText)
            {
                _InnerTextBox.Text = "";
            }
        }

        /// <summary>
        /// Whitespace-only text counts as blank and is replaced by the placeholder.
        /// </summary>
        public void OnLeaving(object sender, EventArgs e)
        {
            if (_InnerTextBox.Text.Trim() == "")
            {
                _InnerTextBox.Text = _defaultText;
            }
        }

        /// <summary>
        /// Acts only on Enter with no suggestion list visible. A match found by SetSelectedItem
        /// raises ItemSelected and selects all; no match raises ClearSelected. Both events get null
        /// args on this path.
        /// </summary>
        void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;

            if (autocompleteThemeMenu.Host.Visible)
                return;

            if (string.IsNullOrEmpty(SetSelectedItem(_InnerTextBox.Text)))
            {
                if (clearSelectedHandler != null)
                {
                    clearSelectedHandler(this, null);
                }
                return;
            }

            if (itemSelectedHandler != null)
                itemSelectedHandler(this, null);

            _InnerTextBox.SelectAll();
        }

        /// <summary>
        /// Writes the first menu item whose text contains the trimmed input into Text and returns
        /// it. It returns null for null, empty or unmatched input. string.Contains is ordinal and
        /// case-sensitive. Example: items al, alpha and input " alp " give alpha. Whitespace-only
        /// input trims to empty, which every item contains, so the first item is taken.
        /// </summary>
        public string SetSelectedItem(string item)
        {
            if (String.IsNullOrEmpty(item))
                return null;

            item = item.Trim();
            foreach (var itm in autocompleteThemeMenu.Items)
            {
                if (itm.Contains(item))
                {
                    this.Text = itm;
                    return this.Text;
                }
            }

            return null;
        }

        /// <summary>
        /// Selects all only on the first mouse-up after focus returns, so a click into the box
        /// selects its text while later clicks place the caret normally.
        /// </summary>
        void TextBoxMouseUp(object sender, MouseEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.Text) && skippCheckMouseUp)
            {
                _InnerTextBox.SelectAll();
            }

            skippCheckMouseUp = false;
        }

        private bool skippCheckMouseUp;
        void TextBoxLostFocus(object sender, EventArgs e)
        {
            skippCheckMouseUp = true;
        }

        /// <summary>
        /// Hooked to Disposed in InitializeComponent. It detaches and disposes the menu, then drops
        /// the item-selected subscribers.
        /// </summary>
        public void AutoCompleteTextBox_ServerSource_Disposed(object sender, EventArgs e)
        {
            autocompleteThemeMenu.SetAutocompleteMenu(_InnerTextBox, null);
            autocompleteThemeMenu.Dispose();

            itemSelectedHandler = null;
        }

        #endregion

        #region Overrides

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// Draws in layers: a rounded rectangle filled with TextBoxSearchBackColor and outlined in
        /// the border colour, a divider 28 pixels in from the icon side, then a rounded
        /// TextBoxBackColor fill over the text side. Example, left-to-right with Width 200: divider
        /// at x 28, text fill from x 29 with width 170.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            _InnerTextBox.Font = mFont.NonResizableFont;

            var line = new Rectangle(1 , 2, Width - 2, Height - 5);
            using (var path = DrawingUtils.RoundedRectangle(line, 3))
            using (SolidBrush sb = new SolidBrush(TextBoxSearchBackColor))
            {
                e.Graphics.FillPath(sb, path);

                // draw border
                using (Pen pen = new Pen(mColorBorderColor))
                    e.Graphics.DrawPath(pen, path);
            }

            if (RightToLeft == RightToLeft.Yes)
            {
                using (Pen pen = new Pen(mColorBorderColor))
                    e.Graphics.DrawLine(pen, new Point(Width - 28, line.Top), new Point(Width - 28, line.Bottom));

                using (var path = DrawingUtils.RoundedRectangle(new Rectangle(line.X + 1, line.Y + 1, Width - (28 + 2), line.Height - 1), 3))
                using (SolidBrush sb = new SolidBrush(TextBoxBackColor))
                {
                    e.Graphics.FillPath(sb, path);
                }
            }
            else
            {
                using (Pen pen = new Pen(mColorBorderColor))
                    e.Graphics.DrawLine(pen, new Point(28, line.Top), new Point(28, line.Bottom));

                using (var path = DrawingUtils.RoundedRectangle(new Rectangle(line.X + 1 + 27, line.Y + 1, Width - (28 + 2), line.Height - 1), 3))
                using (SolidBrush sb = new SolidBrush(TextBoxBackColor))
                {
                    e.Graphics.FillPath(sb, path);
                }
            }

            // Layout runs on each paint, before the icon is placed from rectSearchImage.
            // ResizeRedraw, set in the constructor, makes a resize repaint and so lays the control
            // out again.
            UpdateControlsLocation();
            // The icon is drawn at its own size, centred in rectSearchImage with 2 extra pixels
            // downward, and clipped to that size.
            e.Graphics.DrawImageUnscaledAndClipped(mImageSearch, new Rectangle(rectSearchImage.X + (rectSearchImage.Width - mImageSearch.Width) / 2, rectSearchImage.Y + 2 + (rectSearchImage.Height - mImageSearch.Height) / 2, mImageSearch.Width, mImageSearch.Height));
        }

        #endregion

        private void InitializeComponent()
        {
            this.autocompleteThemeMenu = new FenvoVo.AutoCompleteMenu.AutocompleteThemeMenu();
            this.Disposed += new System.EventHandler(this.AutoCompleteTextBox_ServerSource_Disposed);
            this.SuspendLayout();
            // 
            // autocompleteThemeMenu
            // 
            this.autocompleteThemeMenu.BorderColor = System.Drawing.Color.Black;
            this.autocompleteThemeMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.autocompleteThemeMenu.ImageList = null;
            this.autocompleteThemeMenu.TargetControlWrapper = null;
            // 
            // AutoCompleteTextBox_ServerSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ResumeLayout(false);

        }
    }
}
