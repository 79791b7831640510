/*
 * Shows a draggable, singleton popup form that searches companies by symbol or name within the
 * selected markets and reports the chosen company through events. The constructor builds and
 * places the child controls, mirrors them for Arabic, and loads the company list once, leaving out
 * indexes if the caller asks. Before each show, and after every typed change, category change or
 * Delete key, FillCompanies picks the markets, ranks matches, and either shows the error panel or
 * queues the result list on AsyncWorker. The queued callback then fills the list on the UI thread.
 * Form-level key handling lets Enter, Escape and the arrow keys work while the text box has focus,
 * and mouse clicks or parent-notify messages hide the categories popup.
 */
using Common;
using Common.AsyncWorker;
using Common.Market;
using Common.ServerLogger;
using Common.Shortcut;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace FenvoVo.ToolTips
{
    public class SearchByCompanyInfoToolTip : CustomToolTipBase, ITextReceivedListener
    {
        /// <summary>
        /// Single shared instance handed out by Instance; it is replaced only after it has been
        /// disposed.
        /// </summary>
        private static SearchByCompanyInfoToolTip _Instance;
        /// <summary>
        /// Raised with the chosen company's details, whether it comes from a click in the list or
        /// from the Enter key.
        /// </summary>
        public event CompanySelectedEventHandler CompanySelected;
        /// <summary>
        /// Raised on Enter when no row is selected and the search keyword is empty.
        /// </summary>
        public event ClearEventHandler ClearRequested;
        /// <summary>
        /// Raised by the close picture and by the Escape key; it uses the same parameterless
        /// delegate as ClearRequested.
        /// </summary>
        public event ClearEventHandler CloseRequested;

        private Font _TitleFont;
        private Color _titleFontColor;
        private Panel _pnlAll;
        private Panel _pnlTitle;
        private PictureBox _picClose;
        private Panel _pnlTop;
        private PictureBox _picSearchByText;
        private CustomTextBox _TxtSearch_TextBox;
        private CustomVerticalSeparator _pnlTextSerachSeparator;
        private AvailableCategoriesControl _AvailableMarketsControl;
        private Panel _pnlAll_Center;
        private AvailableCompaniesContiner _AvailableCompaniesControl;
        private ErrorMessageControl _pnlError;
        /// <summary>
        /// Full company list loaded once per instance by PrepareNeededCompanies; every search
        /// filters this list and never reloads it.
        /// </summary>
        private List<SearchableCompanyInfo> _allSearchableCompanies;
        /// <summary>
        /// Mouse position inside the title panel at the moment the drag started, used as the fixed
        /// grab point while dragging.
        /// </summary>
        private Point _SelectedPoint;
        /// <summary>
        /// Tracks the hover state so the close image is swapped only on enter and leave, not on
        /// every mouse move.
        /// </summary>
        private bool _isMouseOverPicClose;
        /// <summary>
        /// Becomes true on the first key press in the search box and is never cleared in this
        /// class, so text set from code is ignored until the user has typed once.
        /// </summary>
        private bool _isTextTyped;

        public override ToolTipType ToolTipType
        {
            get { return ToolTipType.SearchByCompanyInfo; }
        }
        /// <summary>
        /// The excludedCompanies argument only matters when a new instance is built; a live
        /// instance is returned as is, keeping the filter it was created with.
        /// </summary>
        public static SearchByCompanyInfoToolTip Instance(ExcludedCompanies excludedCompanies)
        {
            if (_Instance == null || _Instance.IsDisposed)
            {
                _Instance = new SearchByCompanyInfoToolTip(excludedCompanies);
            }
            return _Instance;
        }
        private bool _SelectSearchableText;
        public bool SelectSearchableText
        {
            get { return _SelectSearchableText; }
            set { _SelectSearchableText = value; }
        }
        /// <summary>
        /// Setting a non-empty symbol copies it into both the keyword and the search box; a null or
        /// empty value is stored but leaves the search untouched.
        /// </summary>
        private string _SelectedSymbol;
        public string SelectedSymbol
        {
            get { return _SelectedSymbol; }
            set
            {
                _SelectedSymbol = value;
                if (string.IsNullOrEmpty(_SelectedSymbol))
                    return;
                SearchKeyWord = value;
                _TxtSearch_TextBox.Text = value;
            }
        }
        /// <summary>
        /// Keyword used for matching; the setter passes every value through FixArabicLetters, so
        /// comparisons always use the converted form.
        /// </summary>
        private string _searchKeyWord;
        public string SearchKeyWord
        {
            get
            {
                return _searchKeyWord;
            }
            set
            {
                _searchKeyWord = ArabicLettersConverter.FixArabicLetters(value);
            }
        }
        /// <summary>
        /// The order matters: ClientSize must be set before InitDesinger, which sizes children from
        /// Width, Height and Right, and UpdateLayout must follow InitDesinger because it mirrors
        /// the positions that InitDesinger sets.
        /// </summary>
        private SearchByCompanyInfoToolTip(ExcludedCompanies excludedCompanies)
        {
            _SelectedPoint = Point.Empty;
            DoubleBuffered = true;
            BackColor = Main.CurrentTheme.GroupBox_CustomBackColor;
            BorderColor = Main.CurrentTheme.BorderColor;
            _TitleFont = Main.CurrentTheme.LargeFont.NonResizableFont;
            _titleFontColor = Main.CurrentTheme.LabelForeColor;
            Alignment = ToolTipAlignment.CenterParent;
            IsClosedOnlyOnMouseClick = true;
            IsSupportMouseTracker = false;
            ShowInstantly = true;
            ClientSize = new Size(700, 450);
            InitDesinger();
            SetContolsText();
            UpdateLayout();
            PrepareNeededCompanies(excludedCompanies);
            // KeyPreview sends key presses to the form before the focused text box, which is what
            // lets the KeyDown handler below run Enter, arrow and Escape while the user types.
            KeyPreview = true;
            KeyDown += new KeyEventHandler(SearchByCompanyInfoToolTip_KeyDown);
            FormClosed += SearchByCompanyInfoToolTip_FormClosed;
            Disposed += SearchByCompanyInfoToolTip_Disposed;
            MouseClick += SearchByCompanyInfoToolTip_MouseClick;
            // Registered here and unregistered in the Disposed handler, so the listener service
            // holds this form only while it is alive.
            TextReceivedListenersService.Instance.RegisterTextReceivedListener(this);
        }

        /// <summary>
        /// Creates and places every child control in left-to-right coordinates; UpdateLayout
        /// mirrors them afterwards when the interface is Arabic.
        /// </summary>
        private void InitDesinger()
        {
            _pnlAll = new Panel();
            _pnlTitle = new Panel();
            _picClose = new PictureBox();
            _pnlTop = new Panel();
            _picSearchByText = new PictureBox();
            _TxtSearch_TextBox = new CustomTextBox();
            _pnlTextSerachSeparator = new CustomVerticalSeparator();
            _AvailableMarketsControl = new AvailableCategoriesControl();
            _pnlAll_Center = new Panel();
            _AvailableCompaniesControl = new AvailableCompaniesContiner();
            _pnlError = new ErrorMessageControl();

            SuspendLayout();
            //_pnlAll  
            _pnlAll.Dock = DockStyle.Fill;
            _pnlAll.Paint += PnlAll_Paint;
            // WinForms click events do not bubble up to the parent, so the same handler is
            // attached to each child that should close the categories popup when clicked.
            _pnlAll.MouseClick += SearchByCompanyInfoToolTip_MouseClick;
            //_pnlTitle 
            _pnlTitle.Size = new Size(Width, 60);
            _pnlTitle.BackColor = Color.Transparent;
            _pnlTitle.Paint += PnlTitle_Paint;
            _pnlTitle.MouseMove += PnlTitle_MouseMove;
            _pnlTitle.MouseDown += PnlTitle_MouseDown;
            _pnlTitle.MouseClick += SearchByCompanyInfoToolTip_MouseClick;
            //_picClose
            _picClose.Image = Main.CurrentTheme.Close_IdleImage;
            _picClose.Size = _picClose.Image.Size;
            _picClose.Location = new Point(Right - _picClose.Width - 20, _pnlTitle.Height / 2 - _picClose.Height / 2);
            _picClose.MouseMove += PicClose_MouseMove;
            _picClose.MouseLeave += PicClose_MouseLeave;
            _picClose.Click += PicClose_Click;
            //_picSearchByText
            _picSearchByText.Location = new Point(22, 0);
            _picSearchByText.Size = new Size(16, 40);
            _picSearchByText.BackColor = Color.Transparent;
            _picSearchByText.CausesValidation = false;
            _picSearchByText.SizeMode = PictureBoxSizeMode.CenterImage;
            _picSearchByText.BorderStyle = BorderStyle.None;
            _picSearchByText.TabStop = false;
            _picSearchByText.Image = Main.CurrentTheme.AutoCompleteTextBox_SearchImage;
            _picSearchByText.MouseClick += SearchByCompanyInfoToolTip_MouseClick;
            //_TxtSearch_TextBox
            _TxtSearch_TextBox.Size = new Size(Width - _picSearchByText.Right - 125, 24);
            _TxtSearch_TextBox.Location = new Point(_picSearchByText.Right + 5, 8);
            _TxtSearch_TextBox.NonResizableFont = true;
            _TxtSearch_TextBox.TabIndex = 0;
            _TxtSearch_TextBox.BackColor = Color.Transparent;
            _TxtSearch_TextBox.TextBox_BorderColor = Color.Transparent;
            _TxtSearch_TextBox.TextBox_FocusBorderColor = Color.Transparent;
            _TxtSearch_TextBox.TextBoxBackColor = Color.Transparent;
            _TxtSearch_TextBox.InnerTextBox.BackColor = BackColor;
            _TxtSearch_TextBox.CustomTextBackColor = BackColor;
            _TxtSearch_TextBox.CustomTextBackColorMouseHover = BackColor;
            _TxtSearch_TextBox.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            _TxtSearch_TextBox.TextBox_TextChanged += TxtSearch_TextBox_TextChanged;
            _TxtSearch_TextBox.TextBox_KeyPress += TxtSearch_KeyPress;
            _TxtSearch_TextBox.TextBox_TextGotFocus += TxtSearch_GotFocus;
            _TxtSearch_TextBox.MouseClick += SearchByCompanyInfoToolTip_MouseClick;
            //_pnlTextSerachSeparator
            _pnlTextSerachSeparator.BackColor = BorderColor;
            _pnlTextSerachSeparator.Size = new Size(1, 40);
            _pnlTextSerachSeparator.Location = new Point(_TxtSearch_TextBox.Right, 0);
            //_AvailableMarketsControl
            _AvailableMarketsControl.BackColor = Color.Transparent;
            _AvailableMarketsControl.Location = new Point(Right - 120, 6);
            _AvailableMarketsControl.CategoriesChanged += AvailableMarketsControl_CategoriesChanged;
            //_pnlTop
            _pnlTop.BackColor = Color.Transparent;
            _pnlTop.Location = new Point(0, _pnlTitle.Bottom + 1);
            _pnlTop.Size = new Size(Width, 40);
            _pnlTop.Paint += PnlTop_Paint;
            _pnlTop.MouseClick += SearchByCompanyInfoToolTip_MouseClick;
            //_pnlAll_Center
            _pnlAll_Center.BackColor = Color.Transparent;
            _pnlAll_Center.Location = new Point(0, _pnlTop.Bottom);
            _pnlAll_Center.Size = new Size(Width - 1, Height - _pnlTop.Bottom - 5);
            _pnlAll_Center.MouseClick += SearchByCompanyInfoToolTip_MouseClick;
            //_AvailableCompaniesControl
            _AvailableCompaniesControl.BackColor = Color.Transparent;
            _AvailableCompaniesControl.Location = new Point(1, 8);
            _AvailableCompaniesControl.Size = new Size(_pnlAll_Center.Width - 2, 335);
            _AvailableCompaniesControl.CompanySelected += AvailableCompaniesControl_CompanySelected;
            _AvailableCompaniesControl.MouseClick += SearchByCompanyInfoToolTip_MouseClick;
            //_pnlError
            _pnlError.BackColor = Color.Transparent;
            // The error panel sits directly in _pnlAll over the list area, and FillCompanies
            // switches between the two with Visible and z-order.
            _pnlError.Location = new Point(1, _pnlTop.Bottom + 50);
            _pnlError.Size = new Size(_pnlAll_Center.Width - 2, 295);
            _pnlError.MouseClick += SearchByCompanyInfoToolTip_MouseClick;
            /*Add Controls to Parent Controls*/
            _pnlTop.Controls.Add(_picSearchByText);
            _pnlTop.Controls.Add(_TxtSearch_TextBox);
            _pnlTop.Controls.Add(_pnlTextSerachSeparator);
            _pnlTop.Controls.Add(_AvailableMarketsControl);
            _pnlAll_Center.Controls.Add(_AvailableCompaniesControl);
            _pnlAll.Controls.Add(_picClose);
            _pnlAll.Controls.Add(_pnlTitle);
            _pnlAll.Controls.Add(_pnlTop);
            _pnlAll.Controls.Add(_pnlAll_Center);
            _pnlAll.Controls.Add(_pnlError);
            Controls.Add(_pnlAll);
            ResumeLayout(false);
            PerformLayout();
        }
        private void SetContolsText()
        {
            this.Text = TcTextTranslation.ArabizingFormText("CompaniesSearchAndSettingText", 2);
            _TxtSearch_TextBox.DefaultText = "";
        }
        /// <summary>
        /// Does nothing unless the interface is Arabic. In that case each control's X becomes
        /// containerWidth - controlWidth - oldX, measured against the control's own container.
        /// Example: the search icon at X 22 with width 16, inside a 700-wide top panel, moves to
        /// 700 - 16 - 22 = 662.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;
            RightToLeft = RightToLeft.Yes;
            _picClose.Location = new Point(Width - _picClose.Width - _picClose.Location.X, _picClose.Location.Y);
            _picSearchByText.Location = new Point(_pnlTop.Width - _picSearchByText.Width - _picSearchByText.Location.X, _picSearchByText.Location.Y);
            _TxtSearch_TextBox.Location = new Point(_pnlTop.Width - _TxtSearch_TextBox.Width - _TxtSearch_TextBox.Location.X, _TxtSearch_TextBox.Location.Y);
            _pnlTextSerachSeparator.Location = new Point(_pnlTop.Width - _pnlTextSerachSeparator.Width - _pnlTextSerachSeparator.Location.X, _pnlTextSerachSeparator.Location.Y);
            _AvailableMarketsControl.Location = new Point(_pnlTop.Width - _AvailableMarketsControl.Width - _AvailableMarketsControl.Location.X, _AvailableMarketsControl.Location.Y);
            _pnlAll_Center.Location = new Point(Width - _pnlAll_Center.Width - _pnlAll_Center.Location.X, _pnlAll_Center.Location.Y);
            _pnlError.Location = new Point(Width - _pnlError.Width - _pnlError.Location.X, _pnlError.Location.Y);
            _AvailableCompaniesControl.Location = new Point(_pnlAll_Center.Width - _AvailableCompaniesControl.Width - _AvailableCompaniesControl.Location.X, _AvailableCompaniesControl.Location.Y);
        }
        /// <summary>
        /// Any company whose IsIndex text is anything other than "1" is kept, so only entries
        /// flagged with exactly "1" are dropped when indexes are excluded.
        /// </summary>
        private void PrepareNeededCompanies(ExcludedCompanies excludedCompanies)
        {
            _allSearchableCompanies = SearchCompanyService.Instance.GetAllSearchableCompanies();
            if (excludedCompanies == ExcludedCompanies.ExcludeIndexes)
            {
                _allSearchableCompanies = _allSearchableCompanies.Where(curCompany => curCompany.Details.IsIndex != "1").ToList();
            }
        }
        /// <summary>
        /// Returns up to 100 companies. With a null market list no market filter is applied, and
        /// with an empty keyword every company in those markets is a candidate.
        /// </summary>
        private List<SearchableCompanyInfo> GetTopSearchableCompanies(List<string> selectedMarkets)
        {
            int totalResultsCount = 100;
            List<SearchableCompanyInfo> result = new List<SearchableCompanyInfo>();
            List<SearchableCompanyInfo> availableCompanies = _allSearchableCompanies;
            if (selectedMarkets != null)
            {
                availableCompanies = availableCompanies.Where(curCompany => selectedMarkets.Contains(curCompany.Details.Market.Abrv)).ToList();
            }
            if (string.IsNullOrEmpty(SearchKeyWord))
            {
                result = availableCompanies;
            }
            else
            {
                // Three buckets in priority order: symbol or name equal to the keyword, starting
                // with it, or containing it. A single company can fall into several buckets.
                List<SearchableCompanyInfo> coincidentCompanies = new List<SearchableCompanyInfo>();
                List<SearchableCompanyInfo> startsWithCompanies = new List<SearchableCompanyInfo>();
                List<SearchableCompanyInfo> containsCompanies = new List<SearchableCompanyInfo>();
                foreach (SearchableCompanyInfo curCompany in availableCompanies)
                {
                    // Equals and Contains on strings compare ordinally and are case-sensitive,
                    // while StartsWith(string) uses the current culture.
                    if (curCompany.CompanySymbolWithoutAbrvSearchIdentifier.Equals(SearchKeyWord) || curCompany.CompanyNameSearchIdentifier.Equals(SearchKeyWord))
                    {
                        coincidentCompanies.Add(curCompany);
                    }

                    if (curCompany.CompanySymbolWithoutAbrvSearchIdentifier.StartsWith(SearchKeyWord) || curCompany.CompanyNameSearchIdentifier.StartsWith(SearchKeyWord))
                    {
                        startsWithCompanies.Add(curCompany);
                    }

                    if (curCompany.CompanySymbolWithoutAbrvSearchIdentifier.Contains(SearchKeyWord) || curCompany.CompanyNameSearchIdentifier.Contains(SearchKeyWord))
                    {
                        containsCompanies.Add(curCompany);
                    }
                }

                // Union keeps the first occurrence and drops later duplicates, so each company
                // appears once at its best rank. Example: for keyword "AB", symbols "AB", "ABC"
                // and "XAB" come out as AB, ABC, XAB.
                result = coincidentCompanies.Union(startsWithCompanies).Union(containsCompanies).ToList();
            }
            // OrderByDescending is a stable sort, so followed companies move to the top while each
            // group keeps its relevance order. The result is then cut to 100.
            return result.OrderByDescending(curCompany => curCompany.IsFollowed).Take(totalResultsCount).ToList();
        }
        /// <summary>
        /// An empty saved market selection is treated as all markets, so a non-null list always
        /// reaches GetTopSearchableCompanies.
        /// </summary>
        private void FillCompanies()
        {
            List<string> selectedMarkets = SearchCompanyService.Instance.GetSearchByComapnyInfoToolTipSelectedMarkets();
            if (selectedMarkets.Count == 0)
            {
                selectedMarkets = SearchCompanyService.Instance.GetAllMarkets().Select(curMarket => curMarket.Abrv).ToList();
            }
            List<SearchableCompanyInfo> topCompanies = GetTopSearchableCompanies(selectedMarkets);
            bool isCompaniesAvailable = topCompanies.Count > 0;
            // With no matches the first item is cleared and the error panel shows the trimmed text
            // from the box. The list control is only hidden, not emptied.
            if (!isCompaniesAvailable)
            {
                _AvailableCompaniesControl.FirstItem = null;
                _pnlError.SelectedSymbol = _TxtSearch_TextBox.Text.Trim();
                _pnlError.BringToFront();
            }
            else
            {
                _AvailableCompaniesControl.FirstItem = topCompanies[0];
                _pnlError.SendToBack();
            }
            _pnlError.Visible = !isCompaniesAvailable;
            _AvailableCompaniesControl.Visible = isCompaniesAvailable;
            // The list is refilled only when there are results. The refill is queued rather than
            // done inline, so the visible rows update after this method returns.
            if (isCompaniesAvailable)
                HandleFillTopSearchableComapniesWithDelay(topCompanies);
        }
        /// <summary>
        /// Every call queues a request under the same fixed id, passing the result list as the
        /// single parameter that FillCompaniesWithDelayFired reads back.
        /// </summary>
        private void HandleFillTopSearchableComapniesWithDelay(List<SearchableCompanyInfo> availableCompanies)
        {
            string DELAYED_FUNC_ID = "TopSearchableComapniesFiller";
            clsRequestInfo customerMessageReqInfo = new clsRequestInfo(DELAYED_FUNC_ID, 100);
            customerMessageReqInfo.MethodName = FillCompaniesWithDelayFired;
            customerMessageReqInfo.Parameters = new object[] { availableCompanies };
            customerMessageReqInfo.Completed += null;
            AsyncWorker.GetInstance.AddRequest(DELAYED_FUNC_ID, customerMessageReqInfo);
        }
        /// <summary>
        /// The callback is marshalled to the UI thread through ParentControl.BeginInvoke. The
        /// disposed and handle checks cover a popup that was closed between queueing and running.
        /// </summary>
        private void FillCompaniesWithDelayFired(object[] parameters)
        {
            this.ParentControl.BeginInvoke(new MethodInvoker(() =>
            {
                if (this.IsDisposed || !this.IsHandleCreated)
                    return;
                // If the parameter is not a List of SearchableCompanyInfo, the as cast turns it
                // into null and null is what gets passed to the list.
                _AvailableCompaniesControl.FillCompanies(parameters[0] as List<SearchableCompanyInfo>);
            }));
        }
        #region Events

        private void AvailableMarketsControl_CategoriesChanged()
        {
            FillCompanies();
        }

        #region All
        /// <summary>
        /// Paints the full clip area in the back color and then the form border. Any exception is
        /// logged instead of thrown, so a painting error cannot take down the UI thread.
        /// </summary>
        private void PnlAll_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                using (SolidBrush backBrush = new SolidBrush(BackColor))
                    e.Graphics.FillRectangle(backBrush, e.ClipRectangle);
                DrawingUtils.DrawBorder(e.Graphics, this.ClientRectangle, BorderColor, 0, 0, 0, 0, 0);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region PnlTitle
        /// <summary>
        /// Measures the title and centres it vertically at X 10, then passes the rectangle and the
        /// client area to DrawingUtils.rtl together with the Arabic flag. Example: with a 60-pixel
        /// panel and 20-pixel text, the top is 30 - 10 = 20.
        /// </summary>
        private void PnlTitle_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                SizeF stringSize = e.Graphics.MeasureString(Text, _TitleFont);
                Rectangle strRectangle = new Rectangle(10, (int)((_pnlTitle.Height / 2) - (stringSize.Height / 2)), (int)Math.Ceiling(stringSize.Width), (int)Math.Ceiling(stringSize.Height));
                strRectangle = DrawingUtils.rtl(GlobalFlags.IsArabic, strRectangle, ClientRectangle);
                StringFormat sf = null;
                if (GlobalFlags.IsArabic)
                {
                    sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Generic, StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                }
                else
                {
                    sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Generic, StringAlignment.Near, StringAlignment.Center);
                }
                using (SolidBrush sb = new SolidBrush(_titleFontColor))
                {
                    e.Graphics.DrawString(Text, _TitleFont, sb, strRectangle, sf);
                }
                // Draws a one-pixel border-colored line along the bottom edge of the title panel.
                e.Graphics.DrawLine(new Pen(BorderColor), new Point(_pnlTitle.Left, _pnlTitle.Height - 1), new Point(_pnlTitle.Right, _pnlTitle.Height - 1));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Drags the form while the left button is held. The panel moves with the form, so the
        /// offset from the grab point is added straight to the location. Example: grabbed at
        /// (100,20), mouse at (110,25), the form moves by (10,5).
        /// </summary>
        private void PnlTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Location = new Point(Location.X + (e.X - _SelectedPoint.X), Location.Y + (e.Y - _SelectedPoint.Y));
            }
        }
        /// <summary>
        /// Records where the drag starts, in title-panel coordinates, for PnlTitle_MouseMove.
        /// </summary>
        private void PnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            _SelectedPoint = e.Location;
        }
        #endregion

        #region PicClose
        private void PicClose_Click(object sender, EventArgs e)
        {
            if (CloseRequested != null)
            {
                CloseRequested();
            }
        }
        private void PicClose_MouseLeave(object sender, EventArgs e)
        {
            if (_isMouseOverPicClose)
            {
                _isMouseOverPicClose = false;
                _picClose.Image = Main.CurrentTheme.Close_IdleImage;
            }
        }
        private void PicClose_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isMouseOverPicClose)
            {
                _isMouseOverPicClose = true;
                _picClose.Image = Main.CurrentTheme.Close_HoverImage;
            }
        }
        #endregion

        #region pnlTop
        /// <summary>
        /// Draws a one-pixel border-colored line along the bottom of the search row.
        /// </summary>
        private void PnlTop_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine(new Pen(BorderColor), new Point(_pnlTop.Left, _pnlTop.Height - 1), new Point(_pnlTop.Right, _pnlTop.Height - 1));
        }
        private void TxtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            _isTextTyped = true;
        }
        /// <summary>
        /// Refills on every text change once the user has typed. The trimmed text goes through the
        /// SearchKeyWord setter, so the letter conversion is applied before matching.
        /// </summary>
        private void TxtSearch_TextBox_TextChanged(object sender, EventArgs e)
        {
            if (!_isTextTyped)
                return;
            SearchKeyWord = _TxtSearch_TextBox.Text.Trim();
            FillCompanies();
        }
        #endregion

        #region _pnlAll_Center
        /// <summary>
        /// Forwards the row chosen in the list control to this form's own CompanySelected
        /// subscribers.
        /// </summary>
        private void AvailableCompaniesControl_CompanySelected(CompanyRowInfo company)
        {
            if (CompanySelected != null)
            {
                CompanySelected(company);
            }
        }
        #endregion

        private void SearchByCompanyInfoToolTip_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    if (CloseRequested != null)
                    {
                        CloseRequested();
                    }
                    break;
                // Enter does nothing while the error panel is showing. Otherwise it prefers the
                // highlighted row, whose Tag holds the SearchableCompanyInfo. With no highlighted
                // row, an empty keyword raises ClearRequested and a non-empty one picks the first
                // ranked company.
                case Keys.Enter:
                    if (!_AvailableCompaniesControl.Visible)
                        break;
                    if (_AvailableCompaniesControl.SelectedItem != null)
                    {
                        SearchableCompanyInfo selectedCompany = (SearchableCompanyInfo)_AvailableCompaniesControl.SelectedItem.Tag;
                        if (CompanySelected != null)
                        {
                            CompanySelected(selectedCompany.Details);
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(SearchKeyWord))
                        {
                            if (ClearRequested != null)
                            {
                                ClearRequested();
                            }
                        }
                        else
                        {
                            if (_AvailableCompaniesControl.FirstItem == null)
                                break;
                            if (CompanySelected != null)
                            {
                                CompanySelected(_AvailableCompaniesControl.FirstItem.Details);
                            }
                        }
                    }
                    break;
                // The arrow keys are marked handled so the focused search box does not also move
                // its caret.
                case Keys.Down:
                    _AvailableCompaniesControl.SelectNextCompany();
                    e.Handled = true;
                    break;
                case Keys.Up:
                    _AvailableCompaniesControl.SelectPreviousCompany();
                    e.Handled = true;
                    break;
                // Delete clears the box and the keyword and then refills, which shows the
                // unfiltered list for the current markets.
                case Keys.Delete:
                    _TxtSearch_TextBox.Text = "";
                    SearchKeyWord = "";
                    FillCompanies();
                    break;
            }
        }
        /// <summary>
        /// Closing this form also hides the categories popup so it is not left open on its own.
        /// </summary>
        private void SearchByCompanyInfoToolTip_FormClosed(object sender, FormClosedEventArgs e)
        {
            ToolTipService.Instance.Hide(ToolTipType.SearchByCompanyAvailableCategoriesToolTip);
        }
        private void SearchByCompanyInfoToolTip_Disposed(object sender, EventArgs e)
        {
            TextReceivedListenersService.Instance.UnRegisterTextReceivedListener(this);
        }
        private void SearchByCompanyInfoToolTip_MouseClick(object sender, MouseEventArgs e)
        {
            ToolTipService.Instance.Hide(ToolTipType.SearchByCompanyAvailableCategoriesToolTip);
        }
        private void TxtSearch_GotFocus(object sender, EventArgs e)
        {
            ToolTipService.Instance.Hide(ToolTipType.SearchByCompanyAvailableCategoriesToolTip);
        }
        #endregion

        /// <summary>
        /// Focuses the search box and, depending on SelectSearchableText, either selects all of its
        /// text or places the caret after the last character.
        /// </summary>
        public override void HandleToolTipOnShown()
        {
            _TxtSearch_TextBox.Focus();
            if (!SelectSearchableText)
            {
                _TxtSearch_TextBox.SelectionStart = _TxtSearch_TextBox.Text.Length;
                _TxtSearch_TextBox.SelectionLength = 0;
            }
            else
            {
                _TxtSearch_TextBox.SelectAll();
            }
        }
        /// <summary>
        /// Refills before every show, so the list matches the current keyword and market choice
        /// even if they changed while the form was hidden.
        /// </summary>
        public override void HandleToolTipBeforeShown()
        {
            FillCompanies();
        }
        #region ITextReceivedListener Members
        /// <summary>
        /// Reports the parent form, not this popup, as the form tied to this listener.
        /// </summary>
        public Form ListenerForm
        {
            get { return this.ParentForm; }
        }
        /// <summary>
        /// Always returns false, so this form reports that it does not take received text.
        /// </summary>
        public bool CanHandleTextReceived()
        {
            return false;
        }
        public void HandleTextReceived(string receivedString)
        {
        }
        #endregion
        /// <summary>
        /// WM_PARENTNOTIFY reaches this form when one of its children is pressed. A left press
        /// while the categories popup is visible hides that popup unless the mouse is inside it.
        /// The base WndProc still runs for every message.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_PARENTNOTIFY = 0x210;
            const uint WM_LBUTTONDOWN = 0x0201;
            if (m.Msg == WM_PARENTNOTIFY)
            {
                if ((int)m.WParam == WM_LBUTTONDOWN && ToolTipService.Instance.IsToolTipVisible(ToolTipType.SearchByCompanyAvailableCategoriesToolTip))
                {
                    if (!SearchByCompanyAvailableCategoriesToolTip.Instance.ToolTipContainsMouseLocation())
                    {
                        ToolTipService.Instance.Hide(ToolTipType.SearchByCompanyAvailableCategoriesToolTip);
                    }
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Parameterless handler shared by ClearRequested and CloseRequested.
        /// </summary>
        public delegate void ClearEventHandler();
        public delegate void CloseEventHandler();
        /// <summary>
        /// Handler for CompanySelected; it carries the row info of the chosen company.
        /// </summary>
        public delegate void CompanySelectedEventHandler(CompanyRowInfo company);
    }
}
