/*
 * Shows a modal editor for a chart signature and draws it live over a chart picture. The signature
 * covers text, colours, border, background transparency, font and an optional avatar image. Each
 * constructor produces a base bitmap and a target rectangle, taken from a live chart, from a shot
 * the caller passes in, or from a synthetic chart built in memory. Init then creates the controls,
 * loads the signature into them through FillSignature and draws the first preview. Every event
 * handler writes one control's value straight into the shared ChartSignature and calls UpdateShot
 * to redraw. The _isDesigning flag keeps the handlers inert until FillSignature has finished, and
 * SignedImage renders the edited signature onto the full-size base once the caller has its result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ChartControl4;
using ChartControl4.DataProvider;
using Common;
using FenvoVo.Forms;
using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartLib.TickerForm;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartSignature;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls;
using Common.ServerLogger;

namespace TickerChartLive.Views.Dailogs.Chart
{
    /// <summary>
    /// Dialog that edits a ChartSignature in place. The instance passed to a constructor is the one
    /// the handlers modify, so changes made before Cancel stay on that object.
    /// </summary>
    public class ChartSignatureDialog : CustomDialogBox
    {
        /// <summary>
        /// Final output for the caller: a new bitmap the size of _previewImage with the signature
        /// drawn over it. Each read allocates a fresh bitmap, so the caller owns and disposes every
        /// result.
        /// </summary>
        public Bitmap SignedImage
        {
            get
            {
                // Copies the full-size base rather than drawing on _previewImage, so reading the
                // property again never stacks a second signature on the same pixels.
                var drawedImage = new Bitmap(_previewImage.Width, _previewImage.Height);
                Graphics drawer = Graphics.FromImage(drawedImage);
                drawer.DrawImage(_previewImage, 0, 0, drawedImage.Width, drawedImage.Height);
                // Uses _signedRectangle, not _chartRectangle. The two differ when the preview was
                // drawn on a synthetic chart but the result must land on the real shot.
                _signature.Draw(drawer, _signedRectangle);
                drawer.Dispose();

                return drawedImage;
            }
        }


        /// <summary>
        /// Builds the base image from a live chart control: a titled bitmap of the chart plus the
        /// chart's plotting rectangle without axes.
        /// </summary>
        public ChartSignatureDialog(ChartSignature signature, ChartControl4.TickerChartChartControl chart)
        {
            _isDesigning = true;
            _prop = new clsChartControlProperties();
            // The company name, interval text and daily change percent feed only the title drawn
            // into the screenshot by GetChartBitmapWithTitle.
            string companyName = MarketsInfoService.Instance.GetCompanyName(chart.CompanySymbol);
            string intervalText =
                IntervalPeriodMapper.MapIntervalToScreenShotText(chart.CompanyInterval, chart.CompanyIntervalRepeat);
            double changePerc = QuotesTopicService.Instance.GetCompanyDailyChangePercent(chart.CompanySymbol);
            _previewImage = chart.TickerChartChartControlPrint.GetChartBitmapWithTitle(companyName,
                chart.CompanySymbol, intervalText, changePerc);
            // The arguments 0 and 35 are passed through unchanged to GetChartNoAxisRect. The
            // returned rectangle is where the signature is placed on this shot.
            _chartRectangle = chart.TickerChartChartControlPrint.GetChartNoAxisRect(0, 35);
            // Only Init is guarded here. Failures in the service lookups and bitmap calls above
            // this block reach the code that creates the dialog.
            try
            {
                // Passes the fields just computed, so Init receives the live chart's shot and
                // rectangle as if a caller had supplied them.
                Init(signature, _previewImage, _chartRectangle);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Takes a ready-made shot and its target rectangle. A null shot makes Init build a
        /// synthetic preview chart from the data provider created here.
        /// </summary>
        public ChartSignatureDialog(ChartSignature signature, Bitmap shot, RectangleF rect)
        {
            // Set before anything else so that no control event raised while building the form
            // writes into the signature.
            _isDesigning = true;
            _prop = new clsChartControlProperties();
            try
            {
                // The provider is an OHLC data provider fed by LoadRandomBinary(30). It is only
                // consumed by InitializeChart when a synthetic preview image is needed.
                _dataProvider = ChartDataProvider.CreateDataProvider(StockRenderType.OHLC, null);
                _dataProvider.LoadRandomBinary(30);
                Init(signature, shot, rect);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Shared setup for both constructors. Controls are built first, then the preview base is
        /// chosen, then the signature is loaded, and last come the layout, icons and keyboard
        /// handling.
        /// </summary>
        private void Init(ChartSignature mSignature, Bitmap shot, RectangleF rect)
        {
            // InitializeComponent, called next, assigns AutoScaleMode itself, so the mode in
            // effect afterwards is the one set there.
            AutoScaleMode = AutoScaleMode.None;
           
            InitializeComponent();
            // Must precede the size check below, which reads _finalShotPictureBox's 621x400 size,
            // and FillSignature, which needs every control to exist.
            InitDesigner();
           
            _previewImage = shot;
            _chartRectangle = rect;
            // A null shot means there is no real picture. The synthetic chart then serves both as
            // the final base and as the preview, and CreatePreviewImage also replaces
            // _chartRectangle with the synthetic chart's rectangle.
            if (_previewImage == null)
            {
                _previewImage = CreatePreviewImage();
                _shotSmall = _previewImage;
            }
            else
            {
                // A shot narrower or shorter than the 621x400 preview box is not shown. The
                // preview uses a synthetic chart and its rectangle instead, while SignedImage
                // still draws on the real shot with the shot's own rectangle.
                if (_previewImage.Width < _finalShotPictureBox.Width ||
                    _previewImage.Height < _finalShotPictureBox.Height)
                    _shotSmall = CreatePreviewImage();
                else
                    _shotSmall = _previewImage;
            }
            // Traced cases: with no shot, both bitmaps are the synthetic chart and the synthetic
            // rectangle is used. With a large shot, both bitmaps are the shot and _chartRectangle
            // equals rect. With a small shot, the preview is synthetic, so rect, the shot's own
            // rectangle, is kept for SignedImage.
            _signedRectangle = ReferenceEquals(_shotSmall, _previewImage) ? _chartRectangle : rect;
            _signature = mSignature;
            // A null signature is replaced by a default ChartSignature. The caller then holds no
            // reference to it, and the edits are visible only through SignedImage.
            if (mSignature == null)
                _signature = new ChartSignature();
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            // The combos must be filled before FillSignature, because FillSignature selects items
            // by index and would otherwise select past the end of empty lists.
            FillTextLocationCombo();
            FillImageLocationCombo();
            FillTextAlignmentCombo();
            // Also clears _isDesigning and draws the first preview, so every handler becomes live
            // from this point on.
            FillSignature();

            #region Layout

            // Order matters for the Arabic layout: direction first, then the translated texts,
            // then UpdateLayout mirrors positions using the controls' widths at that moment.
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();

            #endregion

            // Theme icons for the three colour pickers are applied after FillSignature has set
            // their colours.
            _backColorPanel.Image = Main.CurrentTheme.Chart_InChart_Toolbar_EditFillImage;
            _borderColorPanel.Image = Main.CurrentTheme.Chart_InChart_Toolbar_EditPenImage;
            _textColorPanel.Image = Main.CurrentTheme.Chart_InChart_Toolbar_EditTextImage;
            // KeyPreview lets the form's KeyDown see Escape even while a child control such as the
            // text box has focus.
            KeyPreview = true;
            // add key down event 
            KeyDown += Form_KeyDown;
        }

        /// <summary>
        /// Renders the synthetic chart to a bitmap and records its plotting rectangle in
        /// _chartRectangle as a side effect. Callers rely on that side effect, since Init reads
        /// _chartRectangle afterwards.
        /// </summary>
        private Bitmap CreatePreviewImage()
        {
            // InitializeChart swallows its own exceptions. If the chart could not be built, the
            // failure surfaces at GetBitmap and is logged by the constructor's catch.
            InitializeChart();
            var bmp = _chartWinControl.GetBitmap(false);

            // The rectangle starts at (5,5) and spans the chart width minus the Y-axis width. Its
            // height is the control height minus 30, which gives 670 for the 700-pixel-high
            // control set up in InitializeChart.
            _chartRectangle = new RectangleF(5, 5, _chartWinControl.Chart.Rect.Width - _chartWinControl.Chart.MainArea.AxisY.Width, _chartWinControl.Height - 30);
            // The chart control is disposed once its bitmap exists. _chartWinControl still refers
            // to it afterwards, so ApplyChartProperties must not run after this point.
            _chartWinControl.Dispose();
            return bmp;
        }

        /// <summary>
        /// Creates every child control, wires its events and places it at a fixed left-to-right
        /// position. UpdateLayout later mirrors these positions for Arabic.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                #region init things

                // Event handlers are attached as soon as each control exists. Property assignments
                // further down can raise those events, and the _isDesigning guard makes them
                // return at once.
                _finalSignGroupBox = new CustomGroupBox();
                _companyImageGroupBox = new CustomGroupBox();
                _finalShotPictureBox = new PictureBox();
                _centerImageInSign = new PictureBox();
                _userImageLabel = new CustomLabel();
                _cancelChartSignatureButton = new CustomButton();
                _cancelChartSignatureButton.Click += btnCancel_Click;
                _acceptChartSignatureButton = new CustomButton();
                _acceptChartSignatureButton.Click += btnOK_Click;
                // The help button is bound to VideoTutorialID.Alert_New_Alert as it stands.
                _watchTutorialsHelpButton = new CustomHelpButton(VideoTutorialID.Alert_New_Alert);
                _avatarButton = new CustomButton();
                _avatarButton.Click += AvatarButton_Click;
                // Layout stays suspended until every control is configured and added, then
                // ResumeLayout(false) and PerformLayout run a single pass.
                SuspendLayout();

                #endregion

                #region _finalSignGroupBox

                _finalShotPictureBox.BackColor = Color.Transparent;
                _finalShotPictureBox.CausesValidation = false;
                // Starts in Zoom, but UpdateShot switches it to StretchImage the first time a
                // preview is drawn.
                _finalShotPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                _finalShotPictureBox.ForeColor = SystemColors.ActiveCaptionText;
                _finalShotPictureBox.Location = new Point(3, 27);
                _finalShotPictureBox.Name = Name_Strs.StockChart_bmpShot;
                // This 621x400 size is the threshold Init compares a supplied shot against to
                // decide whether it can serve as the preview.
                _finalShotPictureBox.Size = new Size(621, 400);
                _finalShotPictureBox.TabIndex = 0;
                _finalShotPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                _centerImageInSign.BackColor = Color.Transparent;
                _centerImageInSign.CausesValidation = false;
                // The avatar preview is centred, not scaled. AvatarButton_Click pre-scales user
                // images to 100x100, which fills this 100x100 box exactly.
                _centerImageInSign.SizeMode = PictureBoxSizeMode.CenterImage;
                _centerImageInSign.ForeColor = SystemColors.ActiveCaptionText;
                _centerImageInSign.Location = new Point(20, 10);
                _centerImageInSign.Name = Name_Strs.StockChart_bmpCenterPriceMarket;
                _centerImageInSign.Size = new Size(100, 100);
                _centerImageInSign.Image = Main.CurrentTheme.Application_Settings_Image_GeneralFormat;
                _centerImageInSign.TabIndex = 0;
                _centerImageInSign.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                _userImageLabel.AutoSize = true;
                _userImageLabel.BackColor = Color.Transparent;
                _userImageLabel.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
                _userImageLabel.Location = new Point(5, 5);
                _userImageLabel.Name = Name_Strs.Images_lbl;
                _userImageLabel.Size = new Size(5, 18);
                _userImageLabel.TabIndex = 17;
                _userImageLabel.Text = Name_Strs.BLANK;
                _userImageLabel.NonResizableFont = true;
                _finalSignGroupBox.BackColor = Color.Transparent;
                _finalSignGroupBox.FlatStyle = FlatStyle.Flat;
                // The result group box is placed at x=391, to the right of the editing controls
                // that run from x=12 to about x=339.
                _finalSignGroupBox.Location = new Point(391, 36);
                _finalSignGroupBox.Name = Name_Strs.StockChart_finalChartShotGroupBox;
                _finalSignGroupBox.Size = new Size(627, 431);
                _finalSignGroupBox.TabIndex = 5;
                _finalSignGroupBox.TabStop = false;
                _finalSignGroupBox.Text = Name_Strs.Signature_Result;
                // The picture box and the image label sit inside this group box, so UpdateLayout
                // does not reach them through the form's Controls collection. It mirrors the label
                // separately.
                _finalSignGroupBox.Controls.Add(_finalShotPictureBox);
                _finalSignGroupBox.Controls.Add(_userImageLabel);
                _avatarButton.Text = "تغيير الأفاتار";
                _avatarButton.Location = new Point(20, 140);
                _avatarButton.Name = Name_Strs.StockChart_trnslate_ChangeAvatar;
                _avatarButton.Size = new Size(100, 22);
                _avatarButton.TabIndex = 3;
                _avatarButton.NonResizableFont = true;

                #endregion

                #region _companyImageGroupBox

                _companyImageGroupBox.BackColor = Color.Transparent;
                _companyImageGroupBox.FlatStyle = FlatStyle.Flat;
                _companyImageGroupBox.Location = new Point(231, 64);
                _companyImageGroupBox.Name = Name_Strs.StockChart_aboveMarketGroupBox;
                _companyImageGroupBox.Size = new Size(140, 175);
                _companyImageGroupBox.TabIndex = 5;
                _companyImageGroupBox.TabStop = false;
                _companyImageGroupBox.Text = Text_Strs.Signature_CompanyImage;
                _companyImageGroupBox.Controls.Add(_centerImageInSign);
                // The avatar preview and its button live inside this group box and keep their
                // left-to-right positions within it.
                _companyImageGroupBox.Controls.Add(_avatarButton);

                #endregion

                #region _cancelChartSignatureButton

                // The caption is provisional. SetControlsText replaces it with the translated
                // text.
                _cancelChartSignatureButton.Text = "الغاء";
                _cancelChartSignatureButton.Location = new Point(943, 490);
                _cancelChartSignatureButton.Name = Name_Strs.StockChart_btnCancelChartSignGeneral;
                _cancelChartSignatureButton.Size = new Size(75, 22);
                _cancelChartSignatureButton.TabIndex = 6;
                _cancelChartSignatureButton.NonResizableFont = true;

                #endregion

                #region _acceptChartSignatureButton

                // Provisional caption, replaced by SetControlsText. Clicking sets DialogResult to
                // OK through btnOK_Click.
                _acceptChartSignatureButton.Text = "موافق";
                _acceptChartSignatureButton.Location = new Point(853, 490);
                _acceptChartSignatureButton.Name = Name_Strs.StockChart_btnSaveChartSignGeneral;
                _acceptChartSignatureButton.Size = new Size(75, 22);
                _acceptChartSignatureButton.TabIndex = 7;
                _acceptChartSignatureButton.NonResizableFont = true;

                #endregion

                _userTextLabel = new CustomLabel();
                _imageDirectionLabel = new CustomLabel();
                _colorDialog = new ColorDialog();
                _borderColorPanel = new ChooseColorIconControl();
                // ChooseColorIconControl raises ColorChanged, not Click. The handler names end in
                // _Click, but each runs when the chosen colour changes.
                _borderColorPanel.ColorChanged += BorderColorPanel_Click;
                _backColorPanel = new ChooseColorIconControl();
                _backColorPanel.ColorChanged += BackGroundColorPanel_Click;
                _textColorPanel = new ChooseColorIconControl();
                _textColorPanel.ColorChanged += ColorPanel_Click;
                _textAlignmentCombo = new CustomComboBox();
                // All three combo boxes report through ComboBox_SelectedIndexChanged. Their
                // handlers map the selected index straight onto the signature.
                _textAlignmentCombo.ComboBox_SelectedIndexChanged += CmboTextAlignment_SelectedValueChanged;
                _textDirectionLabel = new CustomLabel();
                _textDirectionCombo = new CustomComboBox();
                _textDirectionCombo.ComboBox_SelectedIndexChanged += cmboTextLocation_SelectedValueChanged;
                _imageDirectionCombo = new CustomComboBox();
                _imageDirectionCombo.ComboBox_SelectedIndexChanged += cmboImageLocation_SelectedValueChanged;
                _textLocationLabel = new CustomLabel();
                _backgroundTransparencyLabel = new CustomLabel();
                _backgroundTransparencyTrackBar = new TransparncyTrackBar();
                // Setting Value to 0 further down may raise this event during construction. That
                // is harmless because _isDesigning is still true then.
                _backgroundTransparencyTrackBar.ValueChanged += BackgroundTransparencyTrackBar_ValueChanged;
                _borderCheckBox = new CustomCheckBox();
                _borderCheckBox.CheckedChanged += BorderCheckBox_CheckedChanged;
                _backGroundCheckBox = new CustomCheckBox();
                _backGroundCheckBox.CheckedChanged += BackGroundCheckBox_CheckedChanged;
                _userTextTextBox = new CustomTextBox();
                // Fires on every keystroke, so each typed character redraws the whole preview
                // through UpdateShot.
                _userTextTextBox.TextBox_TextChanged += UserTextTextBox_TextChanged;
                _boldButton = new CustomButton();
                _boldButton.Click += BoldButton_Click;
                _fontSizeUpDown = new CustomNumericUpDown();
                _fontSizeUpDown.ValueChanged += FontSizeComboBox_ValueChanged;
                _chooseFontButton = new CustomButton();
                _chooseFontButton.Click += ChooseFont_Click;
                _italicButton = new CustomButton();
                _italicButton.Click += ItalicButton_Click;

                #region _watchTutorialsHelpButton

                _watchTutorialsHelpButton.BackColor = Color.Transparent;
                _watchTutorialsHelpButton.AutoSize = true;
                _watchTutorialsHelpButton.TabIndex = 6;
                _watchTutorialsHelpButton.Location = new Point(351, 40);
                _watchTutorialsHelpButton.Name = "watchTutorialsHelpButton";

                #endregion

                #region _userTextLabel

                _userTextLabel.AutoSize = true;
                _userTextLabel.BackColor = Color.Transparent;
                _userTextLabel.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
                _userTextLabel.Location = new Point(14, 40);
                _userTextLabel.Name = Name_Strs.StockChart_userTextLbl;
                _userTextLabel.Size = new Size(5, 18);
                _userTextLabel.TabIndex = 17;
                _userTextLabel.Text = Name_Strs.BLANK;
                _userTextLabel.NonResizableFont = true;

                #endregion

                #region userTextTextBox

                _userTextTextBox.BorderStyle = BorderStyle.None;
                _userTextTextBox.InnerTextBox.BackColor = _userTextTextBox.CustomTextBackColorMouseHover;
                _userTextTextBox.BackColor = _userTextTextBox.CustomTextBackColorMouseHover;
                _userTextTextBox.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
                _userTextTextBox.Location = new Point(12, 64);
                // Multiline lets the signature text span several lines. The full text is copied
                // into the signature as typed.
                _userTextTextBox.InnerTextBox.Multiline = true;
                _userTextTextBox.Name = Name_Strs.StockChart_userTextTextBox;
                _userTextTextBox.Size = new Size(210, 175);
                _userTextTextBox.TabIndex = 1;
                _userTextTextBox.CustomTextBackColor = _userTextTextBox.CustomTextBackColorMouseHover;

                #endregion

                #region _imageDirectionLabel

                _imageDirectionLabel.AutoSize = true;
                _imageDirectionLabel.BackColor = Color.Transparent;
                _imageDirectionLabel.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
                _imageDirectionLabel.Location = new Point(14, 254);
                _imageDirectionLabel.Name = Name_Strs.StockChart_imageDirectionLabel;
                _imageDirectionLabel.Size = new Size(5, 18);
                _imageDirectionLabel.TabIndex = 17;
                _imageDirectionLabel.Text = Name_Strs.Option_win_LocInChart;
                _imageDirectionLabel.NonResizableFont = true;

                #endregion

                #region _textColorPanel

                // Lime is only an initial colour. FillSignature overwrites it with the signature's
                // text colour.
                _textColorPanel.Color = Color.Lime;
                _textColorPanel.BackColor = Color.Transparent;
                _textColorPanel.Location = new Point(100, 247);
                _textColorPanel.Name = Name_Strs.StockChart_textColorPanel;
                _textColorPanel.Size = new Size(40, 31);
                _textColorPanel.TabIndex = 19;

                #endregion

                #region _boldButton

                // The caption is a single letter drawn in a fixed 13-pixel bold font. Clicking it
                // toggles bold on the signature.
                _boldButton.Text = "ج";
                _boldButton.Location = new Point(155, 251);
                _boldButton.Name = Name_Strs.StockChart_Trans_BoldTextButton;
                _boldButton.Size = new Size(22, 22);
                _boldButton.TabIndex = 3;
                _boldButton.NonResizableFont = true;
                _boldButton.CustomFont = new Font(Name_Strs.Fonts_Arial, 13, FontStyle.Bold, GraphicsUnit.Pixel);

                #endregion

                #region _italicButton

                // Also drawn in bold, like the bold button. Clicking it toggles italic on the
                // signature.
                _italicButton.Text = "ي";
                _italicButton.Location = new Point(182, 251);
                _italicButton.Name = Name_Strs.StockChart_Trans_ItalicTextButton;
                _italicButton.Size = new Size(22, 22);
                _italicButton.TabIndex = 3;
                _italicButton.NonResizableFont = true;
                _italicButton.CustomFont = new Font(Name_Strs.Fonts_Arial, 13, FontStyle.Bold, GraphicsUnit.Pixel);

                #endregion

                #region _fontSizeUpDown

                _fontSizeUpDown.BackColor = Color.Transparent;
                _fontSizeUpDown.Location = new Point(209, 251);
                _fontSizeUpDown.Name = Name_Strs.ChartSignature_fontSizeThickness;
                _fontSizeUpDown.Size = new Size(45, 24);
                _fontSizeUpDown.TabIndex = 16;
                // With zero decimal places the value is whole, and FontSizeComboBox_ValueChanged
                // truncates it to int for TextFontSize.
                _fontSizeUpDown.DecimalPlaces = 0;

                #endregion

                #region _chooseFontButton

                _chooseFontButton.Text = "تغيير الخط";
                _chooseFontButton.Location = new Point(259, 251);
                _chooseFontButton.Name = Name_Strs.StockChart_Trans_ChooseFontButton;
                _chooseFontButton.Size = new Size(80, 22);
                _chooseFontButton.TabIndex = 3;
                _chooseFontButton.NonResizableFont = true;

                #endregion

                #region _backGroundCheckBox

                _backGroundCheckBox.AutoSize = true;
                _backGroundCheckBox.BackColor = Color.Transparent;
                _backGroundCheckBox.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
                _backGroundCheckBox.ForeColor = Color.White;
                _backGroundCheckBox.Location = new Point(14, 290);
                _backGroundCheckBox.Name = Name_Strs.StockChart_backGroundCheckBox;
                _backGroundCheckBox.Size = new Size(98, 22);
                _backGroundCheckBox.TabIndex = 7;
                _backGroundCheckBox.Text = "الخلفية";
                _backGroundCheckBox.UseVisualStyleBackColor = false;
                _backGroundCheckBox.NonResizableFont = true;

                #endregion

                #region _backColorPanel

                // Placeholder colour. FillSignature sets this panel to the signature's background
                // colour, with alpha 0 when the background is off.
                _backColorPanel.Color = Color.Lime;
                _backColorPanel.BackColor = Color.Transparent;
                _backColorPanel.Location = new Point(100, 284);
                _backColorPanel.Name = Name_Strs.StockChart_bkColorPanel;
                _backColorPanel.Size = new Size(40, 31);
                _backColorPanel.TabIndex = 20;

                #endregion

                #region _backgroundTransparencyTrackBar

                // Color.Empty until FillSignature copies the background panel's colour into the
                // track bar.
                _backgroundTransparencyTrackBar.Color = Color.Empty;
                _backgroundTransparencyTrackBar.BackColor = Color.Transparent;
                _backgroundTransparencyTrackBar.Location = new Point(150, 290);
                // A range of 0 to 255 matches the alpha channel. The handlers store alpha as 255
                // minus this value, so 0 means opaque and 255 means fully transparent.
                _backgroundTransparencyTrackBar.MaximumValue = 255;
                _backgroundTransparencyTrackBar.Name = Name_Strs.StockChart_backGroundTransparencyTrackbar;
                _backgroundTransparencyTrackBar.Size = new Size(114, 20);
                _backgroundTransparencyTrackBar.TabIndex = 11;
                _backgroundTransparencyTrackBar.Value = 0;
                
                #endregion

                #region _borderCheckBox

                _borderCheckBox.AutoSize = true;
                _borderCheckBox.BackColor = Color.Transparent;
                _borderCheckBox.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
                _borderCheckBox.ForeColor = Color.White;
                _borderCheckBox.Location = new Point(14, 326);
                _borderCheckBox.Name = Name_Strs.Images_borderCheckBox;
                _borderCheckBox.Size = new Size(68, 22);
                _borderCheckBox.TabIndex = 8;
                _borderCheckBox.Text = "حدود";
                _borderCheckBox.UseVisualStyleBackColor = false;
                _borderCheckBox.NonResizableFont = true;

                #endregion

                #region _borderColorPanel

                // Placeholder colour. The border alpha is always 255 or 0 depending on the border
                // check box, with no transparency control.
                _borderColorPanel.Color = Color.Lime;
                _borderColorPanel.BackColor = Color.Transparent;
                _borderColorPanel.Location = new Point(100, 320);
                _borderColorPanel.Name = Name_Strs.Images_borderColorPanel;
                _borderColorPanel.Size = new Size(40, 31);
                _borderColorPanel.TabIndex = 21;

                #endregion

                #region _textLocationLabel

                _textLocationLabel.AutoSize = true;
                _textLocationLabel.BackColor = Color.Transparent;
                _textLocationLabel.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
                _textLocationLabel.Location = new Point(14, 368);
                _textLocationLabel.Name = Name_Strs.StockChart_textLocationLbl;
                _textLocationLabel.Size = new Size(90, 18);
                _textLocationLabel.TabIndex = 15;
                _textLocationLabel.Text = Text_Strs.StockChart_Trans_TextAligment;
                _textLocationLabel.NonResizableFont = true;

                #endregion

                #region _textAlignmentCombo

                _textAlignmentCombo.BackColor = Color.Transparent;
                _textAlignmentCombo.Location = new Point(110, 365);
                _textAlignmentCombo.Name = Name_Strs.StockChart_textAlignmentCombo;
                // No item is selected yet because the list is empty. FillTextAlignmentCombo adds
                // the items and selects the first.
                _textAlignmentCombo.SelectedIndex = -1;
                _textAlignmentCombo.SelectedItem = null;
                _textAlignmentCombo.Size = new Size(104, 22);
                _textAlignmentCombo.TabIndex = 16;
                _textAlignmentCombo.NonResizableFont = true;

                #endregion

                #region _backgroundTransparencyLabel

                _backgroundTransparencyLabel.AutoSize = true;
                _backgroundTransparencyLabel.BackColor = Color.Transparent;
                _backgroundTransparencyLabel.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
                _backgroundTransparencyLabel.Location = new Point(14, 403);
                // This label reuses the name string given to _imageDirectionLabel, so two controls
                // on the form share that Name.
                _backgroundTransparencyLabel.Name = Name_Strs.StockChart_imageDirectionLabel;
                _backgroundTransparencyLabel.Size = new Size(98, 18);
                _backgroundTransparencyLabel.TabIndex = 17;
                _backgroundTransparencyLabel.Text = "الأفاتار / الشعار";
                _backgroundTransparencyLabel.NonResizableFont = true;

                #endregion

                #region _imageDirectionCombo

                _imageDirectionCombo.BackColor = Color.Transparent;
                _imageDirectionCombo.Location = new Point(110, 400);
                _imageDirectionCombo.Name = Name_Strs.StockChart_imageDirectionCombo;
                _imageDirectionCombo.SelectedIndex = -1;
                _imageDirectionCombo.SelectedItem = null;
                _imageDirectionCombo.Size = new Size(104, 21);
                _imageDirectionCombo.TabIndex = 18;
                _imageDirectionCombo.NonResizableFont = true;

                #endregion

                #region _textDirectionLabel

                _textDirectionLabel.AutoSize = true;
                _textDirectionLabel.BackColor = Color.Transparent;
                _textDirectionLabel.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
                _textDirectionLabel.Location = new Point(14, 438);
                _textDirectionLabel.Name = Name_Strs.StockChart_textDirLbl;
                _textDirectionLabel.Size = new Size(98, 18);
                _textDirectionLabel.TabIndex = 17;
                _textDirectionLabel.Text = "نص / الكلمة";
                _textDirectionLabel.NonResizableFont = true;

                #endregion

                #region _textDirectionCombo

                _textDirectionCombo.BackColor = Color.Transparent;
                _textDirectionCombo.Location = new Point(110, 435);
                _textDirectionCombo.Name = Name_Strs.StocChart_textDirCombo;
                _textDirectionCombo.SelectedIndex = -1;
                _textDirectionCombo.SelectedItem = null;
                _textDirectionCombo.Size = new Size(104, 21);
                _textDirectionCombo.TabIndex = 18;
                _textDirectionCombo.NonResizableFont = true;

                #endregion

                #region setting up the form

                // All controls except those nested in the two group boxes are added directly to
                // the form. Only these are mirrored by UpdateLayout's loop.
                Controls.Add(_watchTutorialsHelpButton);
                Controls.Add(_borderColorPanel);
                Controls.Add(_backColorPanel);
                Controls.Add(_textColorPanel);
                Controls.Add(_textAlignmentCombo);
                Controls.Add(_textLocationLabel);
                Controls.Add(_imageDirectionCombo);
                Controls.Add(_backgroundTransparencyLabel);
                Controls.Add(_textDirectionCombo);
                Controls.Add(_textDirectionLabel);

                Controls.Add(_backgroundTransparencyTrackBar);
                Controls.Add(_borderCheckBox);
                Controls.Add(_backGroundCheckBox);
                Controls.Add(_userTextTextBox);
                Controls.Add(_companyImageGroupBox);
                Controls.Add(_boldButton);
                Controls.Add(_fontSizeUpDown);
                Controls.Add(_chooseFontButton);
                Controls.Add(_imageDirectionLabel);
                Controls.Add(_userTextLabel);
                Controls.Add(_italicButton);
                Controls.Add(_acceptChartSignatureButton);
                Controls.Add(_cancelChartSignatureButton);
                // Adding the result group box last puts it at the end of the Controls collection.
                Controls.Add(_finalSignGroupBox);

                // Ends the suspension begun before configuration and lays out all added controls
                // in one pass.
                ResumeLayout(false);
                PerformLayout();

                #endregion
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }


        /// <summary>
        /// Copies the signature into the controls while _isDesigning is still true, so none of the
        /// resulting events write back. At the end it enables the handlers and draws the first
        /// preview.
        /// </summary>
        private void FillSignature()
        {
            // The background counts as on when its alpha is above zero. Example: alpha 200 checks
            // the box, while alpha 0 leaves it unchecked.
            _backGroundCheckBox.Checked = _signature.BackColor.A > 0;
            // Stores transparency as the inverse of alpha. Alpha 200 puts the bar at 55, and alpha
            // 0 puts it at 255.
            _backgroundTransparencyTrackBar.Value = 255 - _signature.BackColor.A;
            // FromArgb(alpha, color) keeps the RGB of the signature's colour and replaces only its
            // alpha. The panel shows alpha 0 when the background is off.
            _backColorPanel.Color = Color.FromArgb(_backGroundCheckBox.Checked ? _signature.BackColor.A : 0, _signature.BackColor);
            _borderCheckBox.Checked = _signature.BorderColor.A > 0;
            // Same rule for the border: the box is checked only for a non-zero alpha, and the
            // panel's alpha follows it.
            _borderColorPanel.Color = Color.FromArgb(_borderCheckBox.Checked ? _signature.BorderColor.A : 0, _signature.BorderColor);
            _backgroundTransparencyTrackBar.Color = _backColorPanel.Color;
            _textColorPanel.Color = _signature.TextColor;
            _userTextTextBox.Text = _signature.Text;
            _userTextTextBox.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            // A stored PreviewImage means the user chose an avatar earlier. The button then
            // switches to its remove mode, and _hasUserMediaImage tells AvatarButton_Click to
            // clear it on the next click.
            if (_signature.PreviewImage != null)
            {
                _centerImageInSign.Image = _signature.PreviewImage;
                _avatarButton.Text = TcTextTranslation.ArabizingFormText("إزالة الأفاتار", 32);
                _hasUserMediaImage = true;
            }
            else
            {
                _centerImageInSign.Image = Main.CurrentTheme.Chart_Signature_Avatar;
                _avatarButton.Text = TcTextTranslation.ArabizingFormText("الافاتار", 26);
            }
            // The inverse of the mapping in CmboTextAlignment_SelectedValueChanged: Near is index
            // 0, Far is 1 and Center is 2. An alignment outside these three leaves index 0 from
            // FillTextAlignmentCombo.
            switch (_signature.TextAlignement)
            {
                case StringAlignment.Near:
                    _textAlignmentCombo.SelectedIndex = 0;
                    break;
                case StringAlignment.Center:
                    _textAlignmentCombo.SelectedIndex = 2;
                    break;
                case StringAlignment.Far:
                    _textAlignmentCombo.SelectedIndex = 1;
                    break;
            }
            // The enum's numeric value is used as the combo index, so the item order in
            // FillImageLocationCombo must match the enum's values.
            _imageDirectionCombo.SelectedIndex = (int)_signature.ImageLocation;
            // The same index-to-enum rule applies to the nine items added by
            // FillTextLocationCombo.
            _textDirectionCombo.SelectedIndex = (int)_signature.RelativeLocation;
            _fontSizeUpDown.NumValue = _signature.TextFontSize;
            _backgroundTransparencyTrackBar.Enabled = _backGroundCheckBox.Checked;
            _backColorPanel.Enabled = _backGroundCheckBox.Checked;
            _borderColorPanel.Enabled = _borderCheckBox.Checked;
            // Clearing the flag here, after all controls hold their final values, is what lets
            // user changes reach the signature from now on.
            _isDesigning = false;
            UpdateShot();
        }

        /// <summary>
        /// Redraws the preview: a copy of _shotSmall with the current signature drawn into
        /// _chartRectangle, shown stretched in the 621x400 picture box.
        /// </summary>
        private void UpdateShot()
        {
            // The previous preview bitmap is owned by this dialog and is freed on each redraw. The
            // picture box gets the new bitmap before any repaint can run on this thread.
            if (_drawnPreview != null)
                _drawnPreview.Dispose();
            _drawnPreview = new Bitmap(_shotSmall.Width, _shotSmall.Height);
            Graphics drawer = Graphics.FromImage(_drawnPreview);
            drawer.DrawImage(_shotSmall, 0, 0, _drawnPreview.Width, _drawnPreview.Height);
            // Uses _chartRectangle, which always belongs to the same image as _shotSmall, whether
            // that image is synthetic or real.
            _signature.Draw(drawer, _chartRectangle);
            drawer.Dispose();
            _finalShotPictureBox.Image = _drawnPreview;
            _finalShotPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            _finalShotPictureBox.Refresh();
            
        }

        #region - Events -
        /// <summary>
        /// Each selection change copies the index into the signature as an ImageToTextLocation and
        /// redraws. It is ignored while controls are being filled.
        /// </summary>
        private void cmboImageLocation_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_isDesigning)
                return;
            _signature.ImageLocation = (ImageToTextLocation)_imageDirectionCombo.SelectedIndex;
            UpdateShot();
        }

        /// <summary>
        /// Copies the index into the signature as a TextRelativeLocation. The item order in
        /// FillTextLocationCombo defines the enum mapping.
        /// </summary>
        private void cmboTextLocation_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_isDesigning)
                return;
            _signature.RelativeLocation = (TextRelativeLocation)_textDirectionCombo.SelectedIndex;
            UpdateShot();
        }

        private void CmboTextAlignment_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_isDesigning)
                return;
            // Index to alignment mapping: 0 is Near, 1 is Far and 2 is Center. Index -1, with
            // nothing selected, leaves the alignment unchanged but still redraws.
            switch (_textAlignmentCombo.SelectedIndex)
            {
                case 0:
                    _signature.TextAlignement = StringAlignment.Near;
                    break;
                case 1:
                    _signature.TextAlignement = StringAlignment.Far;
                    break;
                case 2:
                    _signature.TextAlignement = StringAlignment.Center;
                    break;
            }
            UpdateShot();
        }

        /// <summary>
        /// A single button that toggles between removing the current avatar and choosing a new
        /// image file.
        /// </summary>
        private void AvatarButton_Click(object sender, EventArgs e)
        {
            string fileName = null;
            if (_isDesigning || _signature == null)
                return;
            // Removal clears both images on the signature and restores the theme's default avatar,
            // then redraws and stops.
            if (_hasUserMediaImage)
            {
                _hasUserMediaImage = false;
                _centerImageInSign.Image = Main.CurrentTheme.Chart_Signature_Avatar;
                _signature.Image = null;
                _signature.PreviewImage = null;
                _avatarButton.Text = TcTextTranslation.ArabizingFormText("الافاتار", 26);
                UpdateShot();
                return;
            }
            System.Drawing.Image previewImage = null;
            System.Drawing.Image shownImage = null;
            string title = "اختيار أفاتار أو شعار صغير..";
            // When the file dialog is cancelled, nothing changes, but UpdateShot still redraws the
            // unchanged signature.
            if (FileUtils.TryOpenFileUsingOpenFileDialog(TcAppSharedMethods.MainForm, title, out fileName))
            {
                try
                {
                    Image tempImage = Image.FromFile(fileName);
                    // Two copies are made from the file. One is a 100x100 thumbnail padded with
                    // the dialog body colour for the avatar box. The other, 150 pixels high, goes
                    // into the signature itself. Both sizes equal the BASIC_ constants declared at
                    // the end of the class.
                    previewImage = DrawingUtils.ScaleImage(tempImage, new Size(100, 100), Main.CurrentTheme.CustomDialogBox_BodyBackColor);
                    shownImage = DrawingUtils.ScaleImageToCertainHeight(tempImage, 150);
                    _centerImageInSign.Image = previewImage;
                }
                catch (Exception)
                {
                    // A file that cannot be read as an image, or fails to scale, leaves the
                    // signature and button untouched and skips the redraw.
                    return;
                }

                // The signature stores both forms, and FillSignature later uses PreviewImage to
                // detect that a user avatar exists.
                _signature.PreviewImage = previewImage;
                _signature.Image = shownImage;
                _avatarButton.Text = TcTextTranslation.ArabizingFormText("تغيير الآفاتار", 32);
                _hasUserMediaImage = true;
                _centerImageInSign.Refresh();
            }
            UpdateShot();
        }

        private void ItalicButton_Click(object sender, EventArgs e)
        {
            if (_isDesigning || _signature == null)
                return;
            // Bold and italic are independent toggles, so both can be on at once.
            _signature.IsItalic = !_signature.IsItalic;
            UpdateShot();
        }

        /// <summary>
        /// Public, unlike most handlers here, but it obeys the same _isDesigning guard.
        /// </summary>
        public void FontSizeComboBox_ValueChanged(object sender, EventArgs e)
        {
            if (_isDesigning || _signature == null)
                return;
            // The cast drops any fractional part, for example 12.0 becomes 12.
            _signature.TextFontSize = (int)_fontSizeUpDown.NumValue;
            UpdateShot();
        }

        private void ChooseFont_Click(object sender, EventArgs e)
        {
            if (_isDesigning || _signature == null)
                return;
            // Only the font family name is taken from the dialog. Size and style stay under the
            // up-down control and the bold and italic buttons.
            var dialog = new ChooseFontDialog();
            dialog.ToggleFontOnlyMode();
            if (dialog.ShowDialog() == DialogResult.OK)
                _signature.TextFontName = dialog.SampleFont.FontFamily.Name;
            UpdateShot();
        }

        private void BoldButton_Click(object sender, EventArgs e)
        {
            if (_isDesigning || _signature == null)
                return;
            _signature.IsBold = !_signature.IsBold;
            UpdateShot();
        }

        private void BackGroundCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (_isDesigning || _signature == null)
                return;
            // Switching the background on rebuilds the alpha from the bar, so bar 55 gives alpha
            // 200. Switching it off sets alpha 0. The RGB is kept either way, so turning it back
            // on restores the same hue.
            _signature.BackColor = Color.FromArgb(_backGroundCheckBox.Checked ? 255 - _backgroundTransparencyTrackBar.Value : 0,
                                                  _signature.BackColor);
            _backgroundTransparencyTrackBar.Enabled = _backGroundCheckBox.Checked;
            _backColorPanel.Enabled = _backGroundCheckBox.Checked;
            UpdateShot();
        }

        private void BorderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (_isDesigning || _signature == null)
                return;
            // The border is either fully opaque or invisible. Its RGB survives switching it off
            // and on.
            _signature.BorderColor = Color.FromArgb(_borderCheckBox.Checked ? 255 : 0, _signature.BorderColor);
            _borderColorPanel.Enabled = _borderCheckBox.Checked;
            UpdateShot();
        }

        private void BackgroundTransparencyTrackBar_ValueChanged(object sender, EventArgs e)
        {
            if (_isDesigning || _signature == null)
                return;
            // While the background is off, moving the bar keeps alpha at 0. The bar is also
            // disabled in that state.
            _signature.BackColor = Color.FromArgb(_backGroundCheckBox.Checked ? 255 - _backgroundTransparencyTrackBar.Value : 0, _signature.BackColor);
            UpdateShot();
        }

        private void ColorPanel_Click(object sender, EventArgs e)
        {
            if (_isDesigning || _signature == null)
                return;
            // The text colour is copied as-is, including whatever alpha the picker returns.
            _signature.TextColor = _textColorPanel.Color;
            UpdateShot();
        }

        private void BackGroundColorPanel_Click(object sender, EventArgs e)
        {
            if (_isDesigning || _signature == null)
                return;
            // Takes the new RGB from the panel and the alpha from the check box and bar. The track
            // bar gets the same colour so its swatch matches.
            _signature.BackColor = Color.FromArgb(_backGroundCheckBox.Checked ? 255 - _backgroundTransparencyTrackBar.Value : 0, _backColorPanel.Color);
            _backgroundTransparencyTrackBar.Color = _backColorPanel.Color;
            UpdateShot();
        }

        private void BorderColorPanel_Click(object sender, EventArgs e)
        {
            if (_isDesigning || _signature == null)
                return;
            // New border RGB with alpha 255 when the border is on and 0 when it is off.
            _signature.BorderColor = Color.FromArgb(_borderCheckBox.Checked ? 255 : 0, _borderColorPanel.Color);
            UpdateShot();
        }

        public void UserTextTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_isDesigning || _signature == null)
                return;
            // Copies the whole text on every change, so the signature always mirrors the text box
            // exactly.
            _signature.Text = _userTextTextBox.Text;
            UpdateShot();
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Close on a modal dialog without a DialogResult leaves the result as Cancel, the same
            // as the cancel button.
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        #endregion

        #region - List Filling -
        /// <summary>
        /// The item order defines the index mapping used when reading and writing TextAlignement.
        /// Selecting index 0 here happens while _isDesigning is true, so nothing is written.
        /// </summary>
        private void FillTextAlignmentCombo()
        {
            _textAlignmentCombo.Items.Add(TcTextTranslation.ArabizingFormText("يسار", 11));
            _textAlignmentCombo.Items.Add(TcTextTranslation.ArabizingFormText("يمين", 12));
            _textAlignmentCombo.Items.Add(TcTextTranslation.ArabizingFormText("داخل الوسط", 13));
            _textAlignmentCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// Four items whose positions are cast to ImageToTextLocation. Adding, removing or
        /// reordering items changes which enum value each index selects.
        /// </summary>
        private void FillImageLocationCombo()
        {
            _imageDirectionCombo.Items.Add(TcTextTranslation.ArabizingFormText("نص على اليسار", 28));
            _imageDirectionCombo.Items.Add(TcTextTranslation.ArabizingFormText("نص على اليمين", 29));
            _imageDirectionCombo.Items.Add(TcTextTranslation.ArabizingFormText("نص فوق", 30));
            _imageDirectionCombo.Items.Add(TcTextTranslation.ArabizingFormText("نص تحت", 31));
            _imageDirectionCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// Nine items whose positions are cast to TextRelativeLocation. The second number passed to
        /// ArabizingFormText is forwarded as given.
        /// </summary>
        private void FillTextLocationCombo()
        {
            _textDirectionCombo.Items.Add(TcTextTranslation.ArabizingFormText("أعلى أقصى اليمين", 15));
            _textDirectionCombo.Items.Add(TcTextTranslation.ArabizingFormText("فوق يمين", 16));
            _textDirectionCombo.Items.Add(TcTextTranslation.ArabizingFormText("فوق منتصف", 17));
            _textDirectionCombo.Items.Add(TcTextTranslation.ArabizingFormText("فوق يسار", 18));
            _textDirectionCombo.Items.Add(TcTextTranslation.ArabizingFormText("أعلى أقصى اليسار", 19));
            _textDirectionCombo.Items.Add(TcTextTranslation.ArabizingFormText("يسار منتصف", 22));
            _textDirectionCombo.Items.Add(TcTextTranslation.ArabizingFormText("يسار تحت", 23));
            _textDirectionCombo.Items.Add(TcTextTranslation.ArabizingFormText("أسفل أقصى اليسار", 24));
            _textDirectionCombo.Items.Add(TcTextTranslation.ArabizingFormText("أسفل أقصى اليمين", 25));
            _textDirectionCombo.SelectedIndex = 0;
        }
        #endregion

        #region - Layout -
        /// <summary>
        /// Applies right-to-left only when GlobalFlags.IsArabic is set. Otherwise the form keeps
        /// its default direction.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;
                    _backGroundCheckBox.RightToLeft = RightToLeft.Yes;
                    _borderCheckBox.RightToLeft = RightToLeft.Yes;
                    _textAlignmentCombo.RightToLeft = RightToLeft.Yes;
                    _textDirectionCombo.RightToLeft = RightToLeft.Yes;

                    // This label lives inside the result group box, so it is set explicitly here
                    // along with the form's own direct children.
                    _userImageLabel.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs after InitDesigner, so these translated texts replace the captions assigned there.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                // TitleText is the dialog's title, distinct from the Text set in
                // InitializeComponent.
                TitleText = TcTextTranslation.ArabizingFormText("إعدادات ", 0);
                _imageDirectionLabel.Text = TcTextTranslation.ArabizingFormText("صورة", 3);
                _userTextLabel.Text = TcTextTranslation.ArabizingFormText("مساحة الكتابة", 20);
                _borderCheckBox.Text = TcTextTranslation.ArabizingFormText("حدود", 4);
                _backGroundCheckBox.Text = TcTextTranslation.ArabizingFormText("الخلفية", 5);
                _textLocationLabel.Text = TcTextTranslation.ArabizingFormText("تنسيق النص", 7);
                _userImageLabel.Text = TcTextTranslation.ArabizingFormText("صورة رقمية", 21);
                _textDirectionLabel.Text = TcTextTranslation.ArabizingFormText("نص", 14);
                _backgroundTransparencyLabel.Text = TcTextTranslation.ArabizingFormText("إعدادات الخلفية", 33);
                _acceptChartSignatureButton.Text = TcTextTranslation.ArabizingFormText("موافق", 1);
                _cancelChartSignatureButton.Text = TcTextTranslation.ArabizingFormText("الغاء", 2);
                _chooseFontButton.Text = TcTextTranslation.ArabizingFormText("تنسيق النص", 10);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Mirrors the fixed left-to-right layout for Arabic. Each top-level control's X becomes
        /// Width minus its width minus its old X, and Y is kept.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    foreach (Control control in Controls)
                    {
                        // Example: on a form 1031 wide, the cancel button at X 943 and width 75
                        // moves to 1031 - 75 - 943 = 13. Controls nested in group boxes are not
                        // part of this loop.
                        control.Location = new Point(Width - control.Size.Width - control.Location.X, control.Location.Y);
                    }
                    // The label is mirrored inside its group box instead, using the box's width of
                    // 627. Its old X of 5 puts its right edge 5 pixels from the box's right side.
                    _userImageLabel.Location = new Point(_finalSignGroupBox.Width - _userImageLabel.Size.Width - _userImageLabel.Location.X, _userImageLabel.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region - Accept/Decline Button Clicks -
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it. The caller can then read
            // SignedImage.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region - Chart Designing -
        /// <summary>
        /// Builds the off-screen 1000x700 chart used only for the synthetic preview. Binding data
        /// raises AfterBindData, which applies the chart styling.
        /// </summary>
        private void InitializeChart()
        {
            try
            {
                _chartWinControl = new ChartWinControl();
                // Subscribed before BindData below, so the styling in ApplyChartProperties runs as
                // part of binding.
                _chartWinControl.AfterBindData += ChartControl_AfterBindData;

                #region --_chartWinControl

                _chartWinControl.BackColor = Color.Transparent;
                _chartWinControl.CausesValidation = false;
                _chartWinControl.Designing = false;
                _chartWinControl.EndTime = new DateTime();
                _chartWinControl.ForeColor = SystemColors.ActiveCaptionText;
                _chartWinControl.Location = new Point(1, 1);
                _chartWinControl.MaxPrice = 0;
                _chartWinControl.MinPrice = 0;
                _chartWinControl.Name = Name_Strs.StockChart_rabitChart;
                _chartWinControl.Size = new Size(1000, 700);
                _chartWinControl.StartTime = new DateTime();
                _chartWinControl.TabIndex = 0;
                // In the constructor that takes a live chart, no data provider is created, so this
                // assigns whatever _dataProvider holds.
                _chartWinControl.DataProvider = _dataProvider;
                // Two areas are added. ApplyChartProperties later styles every area in Chart.Areas
                // the same way.
                _chartWinControl.Chart.AddArea(Name_Strs.ChartDrag_Main);
                _chartWinControl.Chart.AddArea(Name_Strs.StockChart_rabitChart);
                _chartWinControl.ResetYAfterXChanged = true;
                _chartWinControl.NativeContextMenu = false;
                _chartWinControl.ShowCrossCursor = false;
                _chartWinControl.ShowTopLine = true;
                _chartWinControl.ShowCursorLabel = true;
                // Triggers ChartControl_AfterBindData, so the chart is fully styled before
                // CreatePreviewImage takes its bitmap.
                _chartWinControl.BindData();
                // Disabled because the chart is only rendered to a bitmap and never interacted
                // with.
                _chartWinControl.Enabled = false;

                #endregion
            }

            #region --Handle exceptions--

            catch (Exception)
            {
            }
            #endregion
        }

        /// <summary>
        /// Styles the synthetic chart from _prop, a freshly constructed clsChartControlProperties,
        /// and from the current theme. Any exception is logged and stops the remaining styling.
        /// </summary>
        public void ApplyChartProperties()
        {
            try
            {
                // Reset(10) runs before styling so that the settings below are applied to the
                // reset chart.
                _chartWinControl.Reset(10);
                if (_chartWinControl.Chart.CursorPen != null)
                {
                    _chartWinControl.Chart.CursorPen.Color = Main.CurrentTheme.Chart_Frame_Pin_Color;
                    _chartWinControl.Chart.CursorPen.Width = 1;
                    _chartWinControl.Chart.CursorPen.DashStyle = DashStyle.Dash;
                    _chartWinControl.Chart.CursorPen.DashPattern = new[] { 3f, 3f, 3f, 3f };
                }
                // Cross-hair styling comes from _prop, while the cursor pen above comes from the
                // theme.
                if (_chartWinControl.Chart.CrossColor != null)
                {
                    _chartWinControl.Chart.CrossColor.Color = _prop.CrossHair_Lines_Color;
                    _chartWinControl.Chart.CrossColor.Width = 1;
                    _chartWinControl.Chart.CrossColor.DashStyle = DashStyle.Dash;
                    _chartWinControl.Chart.CrossColor.DashPattern = new[] { 3f, 3f, 3f, 3f };
                }
                _chartWinControl.TradingSessionType = _prop.TradingSessionType;
                _chartWinControl.ExtendedSessionPreRegionBackColor = _prop.ExtendedSessionPreRegion_Color;
                _chartWinControl.ExtendedSessionPostRegionBackColor = _prop.ExtendedSessionPostRegion_Color;
                // Some assignments inside this loop target the chart control rather than the area,
                // such as StockRenderType, the cursor label colours, ShowXAxisInLastArea,
                // LatestValueType and ScaleType. They are reassigned with the same value once per
                // area.
                foreach (FormulaArea formulaArea in _chartWinControl.Chart.Areas)
                {
                    formulaArea.Back.BackGround.Color = _prop.Chart_Area_BackgroundColor;
                    _chartWinControl.StockRenderType = _prop.Chart_PriceStyle_Type;
                    formulaArea.UpBarSettings.BorderColor = _prop.Chart_PriceStyle_UpColor;
                    formulaArea.UpBarSettings.StickColor = _prop.ChartPriceStyleUpWickColor;
                    formulaArea.UpBarSettings.FillBrush = new SolidBrush(_prop.Chart_PriceStyle_UpColor);
                    formulaArea.DownBarSettings.BorderColor = _prop.Chart_PriceStyle_DownColor;
                    formulaArea.DownBarSettings.StickColor = _prop.ChartPriceStyleDownWickColor;
                    formulaArea.DownBarSettings.FillBrush = new SolidBrush(_prop.Chart_PriceStyle_DownColor);
                    formulaArea.ColorWickAsCandle = _prop.Chart_ColorWickAsCandle;
                    formulaArea.StockColoringStyle = _prop.Chart_StockColoring_Type;
                    // Colors[0] takes the down colour, separate from the up and down bar settings
                    // above.
                    formulaArea.Colors[0] = _prop.Chart_PriceStyle_DownColor;
                    formulaArea.ShowSessionBreaksLines = _prop.Show_Session_Breaks;
                    formulaArea.SessionBreaks_LinePen.Color = _prop.Session_Breaks_Color;
                    formulaArea.ShowYearBreaksLines = _prop.Show_Year_Breaks;
                    formulaArea.YearBreaks_LinePen.Color = _prop.Year_Breaks_Color;
                    formulaArea.ShowYearText = _prop.Show_Year_Breaks_Text;
                    _chartWinControl.Chart.CursorXAxisLabel.BGColor = Main.CurrentTheme.Chart_X_Axis_Cursor_Label_Color;
                    _chartWinControl.Chart.CursorXAxisLabel.BorderColor = Main.CurrentTheme.Chart_X_Axis_Cursor_Label_Border_Color;
                    formulaArea.AxisXs[0].MajorTick.ShowLine = _prop.X_Axis_Grid_ShowGrid;
                    formulaArea.AxisXs[0].MajorTick.LinePen.Color = _prop.X_Axis_Grid_Color;
                    // Each LineThickness from One to Five sets a pen width of 1 to 5 pixels. A
                    // value outside these cases leaves the pen's current width. The same mapping
                    // repeats for year breaks and both axis grids.
                    switch (_prop.Session_Breaks_Weight)
                    {
                        case LineThickness.One:
                            formulaArea.SessionBreaks_LinePen.Width = 1;
                            break;
                        case LineThickness.Two:
                            formulaArea.SessionBreaks_LinePen.Width = 2;
                            break;
                        case LineThickness.Three:
                            formulaArea.SessionBreaks_LinePen.Width = 3;
                            break;
                        case LineThickness.Four:
                            formulaArea.SessionBreaks_LinePen.Width = 4;
                            break;
                        case LineThickness.Five:
                            formulaArea.SessionBreaks_LinePen.Width = 5;
                            break;
                    }
                    // Each LineStyle maps to the DashStyle of the same name. Any other value
                    // leaves the current dash style.
                    switch (_prop.Session_Breaks_Style)
                    {
                        case LineStyle.Solid:
                            formulaArea.SessionBreaks_LinePen.DashStyle = DashStyle.Solid;
                            break;
                        case LineStyle.Dash:
                            formulaArea.SessionBreaks_LinePen.DashStyle = DashStyle.Dash;
                            break;
                        case LineStyle.Dot:
                            formulaArea.SessionBreaks_LinePen.DashStyle = DashStyle.Dot;
                            break;
                        case LineStyle.DashDot:
                            formulaArea.SessionBreaks_LinePen.DashStyle = DashStyle.DashDot;
                            break;
                        case LineStyle.DashDotDot:
                            formulaArea.SessionBreaks_LinePen.DashStyle = DashStyle.DashDotDot;
                            break;
                    }
                    switch (_prop.Year_Breaks_Weight)
                    {
                        case LineThickness.One:
                            formulaArea.YearBreaks_LinePen.Width = 1;
                            break;
                        case LineThickness.Two:
                            formulaArea.YearBreaks_LinePen.Width = 2;
                            break;
                        case LineThickness.Three:
                            formulaArea.YearBreaks_LinePen.Width = 3;
                            break;
                        case LineThickness.Four:
                            formulaArea.YearBreaks_LinePen.Width = 4;
                            break;
                        case LineThickness.Five:
                            formulaArea.YearBreaks_LinePen.Width = 5;
                            break;
                    }
                    switch (_prop.Year_Breaks_Style)
                    {
                        case LineStyle.Solid:
                            formulaArea.YearBreaks_LinePen.DashStyle = DashStyle.Solid;
                            break;
                        case LineStyle.Dash:
                            formulaArea.YearBreaks_LinePen.DashStyle = DashStyle.Dash;
                            break;
                        case LineStyle.Dot:
                            formulaArea.YearBreaks_LinePen.DashStyle = DashStyle.Dot;
                            break;
                        case LineStyle.DashDot:
                            formulaArea.YearBreaks_LinePen.DashStyle = DashStyle.DashDot;
                            break;
                        case LineStyle.DashDotDot:
                            formulaArea.YearBreaks_LinePen.DashStyle = DashStyle.DashDotDot;
                            break;
                    }
                    switch (_prop.X_Axis_Grid_Weight)
                    {
                        case LineThickness.One:
                            formulaArea.AxisXs[0].MajorTick.LinePen.Width = 1;
                            break;
                        case LineThickness.Two:
                            formulaArea.AxisXs[0].MajorTick.LinePen.Width = 2;
                            break;
                        case LineThickness.Three:
                            formulaArea.AxisXs[0].MajorTick.LinePen.Width = 3;
                            break;
                        case LineThickness.Four:
                            formulaArea.AxisXs[0].MajorTick.LinePen.Width = 4;
                            break;
                        case LineThickness.Five:
                            formulaArea.AxisXs[0].MajorTick.LinePen.Width = 5;
                            break;
                    }
                    switch (_prop.X_Axis_Grid_Style)
                    {
                        case LineStyle.Solid:
                            formulaArea.AxisXs[0].MajorTick.LinePen.DashStyle = DashStyle.Solid;
                            break;
                        case LineStyle.Dash:
                            formulaArea.AxisXs[0].MajorTick.LinePen.DashStyle = DashStyle.Dash;
                            break;
                        case LineStyle.Dot:
                            formulaArea.AxisXs[0].MajorTick.LinePen.DashStyle = DashStyle.Dot;
                            break;
                        case LineStyle.DashDot:
                            formulaArea.AxisXs[0].MajorTick.LinePen.DashStyle = DashStyle.DashDot;
                            break;
                        case LineStyle.DashDotDot:
                            formulaArea.AxisXs[0].MajorTick.LinePen.DashStyle = DashStyle.DashDotDot;
                            break;
                    }
                    // Runs before the second X axis is added below, so an axis added in this pass
                    // gets its settings by copying axis 0 instead.
                    foreach (FormulaAxisX formulaAxisX in formulaArea.AxisXs)
                    {
                        formulaAxisX.MajorTick.ShowText = _prop.X_Axis_Options_ShowLabels;
                        formulaAxisX.MajorTick.ShowLine = _prop.X_Axis_Grid_ShowGrid;
                        formulaAxisX.MajorTick.LinePen.Color = _prop.X_Axis_Grid_Color;
                        formulaAxisX.Back.BackGround.Color = _prop.X_Axis_Area_Background;
                        formulaAxisX.LabelBrush.Color = _prop.X_Axis_Area_Foreground;
                        formulaAxisX.LabelFont = new Font(Font.FontFamily, _prop.X_Axis_Area_FontSize);
                        formulaAxisX.Visible = _prop.Chart_Options_Show_X_Axis;
                    }
                    // At most two X axes are kept. The second copies the first, switches to a
                    // yearly cycle with the Format_YY format, and is removed again when the option
                    // is off.
                    if (_prop.X_Axis_Options_ShowTwo_X_Axes)
                    {
                        if (formulaArea.AxisXs.Count == 1)
                        {
                            var axis = new FormulaAxisX();
                            axis.CopyFrom(formulaArea.AxisXs[0]);
                            axis.DataCycle = DataCycle.Year;
                            axis.Format = Name_Strs.Format_YY;
                            formulaArea.AxisXs.Add(axis);
                        }
                    }
                    else
                    {
                        if (formulaArea.AxisXs.Count > 1)
                        {
                            formulaArea.AxisXs.RemoveAt(1);
                        }
                    }
                    _chartWinControl.Chart.ShowXAxisInLastArea = _prop.X_Axis_Options_Show_X_Axis_InLastArea;
                    foreach (FormulaAxisY formulaAxisY in formulaArea.AxisYs)
                    {
                        formulaAxisY.Back.BackGround.Color = _prop.Y_Axis_Area_Background;
                        formulaAxisY.LabelBrush.Color = _prop.Y_Axis_Area_Foreground;
                        formulaAxisY.LabelFont = new Font(Font.FontFamily, _prop.Y_Axis_Area_FontSize);
                        formulaAxisY.Visible = _prop.Chart_Options_Show_Y_Axis;
                        formulaAxisY.AxisPos = _prop.Y_Axis_Options_Alignment;
                        formulaAxisY.MajorTick.ShowText = _prop.Y_Axis_Options_ShowLabels;
                    }
                    // Only the first Y axis gets the grid line settings. Every Y axis got the
                    // label and visibility settings in the loop above.
                    formulaArea.AxisYs[0].MajorTick.ShowLine = _prop.Y_Axis_Grid_ShowGrid;
                    formulaArea.AxisYs[0].MajorTick.LinePen.Color = _prop.Y_Axis_Grid_Color;
                    switch (_prop.Y_Axis_Grid_Weight)
                    {
                        case LineThickness.One:
                            formulaArea.AxisYs[0].MajorTick.LinePen.Width = 1;
                            break;
                        case LineThickness.Two:
                            formulaArea.AxisYs[0].MajorTick.LinePen.Width = 2;
                            break;
                        case LineThickness.Three:
                            formulaArea.AxisYs[0].MajorTick.LinePen.Width = 3;
                            break;
                        case LineThickness.Four:
                            formulaArea.AxisYs[0].MajorTick.LinePen.Width = 4;
                            break;
                        case LineThickness.Five:
                            formulaArea.AxisYs[0].MajorTick.LinePen.Width = 5;
                            break;
                    }
                    switch (_prop.Y_Axis_Grid_Style)
                    {
                        case LineStyle.Solid:
                            formulaArea.AxisYs[0].MajorTick.LinePen.DashStyle = DashStyle.Solid;
                            break;
                        case LineStyle.Dash:
                            formulaArea.AxisYs[0].MajorTick.LinePen.DashStyle = DashStyle.Dash;
                            break;
                        case LineStyle.Dot:
                            formulaArea.AxisYs[0].MajorTick.LinePen.DashStyle = DashStyle.Dot;
                            break;
                        case LineStyle.DashDot:
                            formulaArea.AxisYs[0].MajorTick.LinePen.DashStyle = DashStyle.DashDot;
                            break;
                        case LineStyle.DashDotDot:
                            formulaArea.AxisYs[0].MajorTick.LinePen.DashStyle = DashStyle.DashDotDot;
                            break;
                    }
                    // The latest-value marker is either the last close or nothing, depending on
                    // the one flag.
                    if (_prop.Y_Axis_Options_ShowLatestValue)
                        _chartWinControl.LatestValueType = LatestValueType.LastClose;
                    else
                        _chartWinControl.LatestValueType = LatestValueType.None;
                    _chartWinControl.ScaleType = _prop.Y_Axis_Options_Scale;
                    _chartWinControl.ScaleType = _prop.Y_Axis_Options_Scale;
                    // The frame is applied last, so its pens override any frame settings made
                    // earlier for this area.
                    SetupAreaFrame(formulaArea);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Draws a 1-pixel frame in the theme's frame colour on all four sides of the area and
        /// around every X and Y axis belonging to it.
        /// </summary>
        private void SetupAreaFrame(FormulaArea myFormulaArea)
        {
            myFormulaArea.Back.LeftPen.Width = 1;
            myFormulaArea.Back.LeftPen.Color = Main.CurrentTheme.Chart_Frame_Pin_Color;
            myFormulaArea.Back.TopPen.Width = 1;
            myFormulaArea.Back.TopPen.Color = Main.CurrentTheme.Chart_Frame_Pin_Color;
            myFormulaArea.Back.RightPen.Width = 1;
            myFormulaArea.Back.RightPen.Color = Main.CurrentTheme.Chart_Frame_Pin_Color;
            myFormulaArea.Back.BottomPen.Width = 1;
            myFormulaArea.Back.BottomPen.Color = Main.CurrentTheme.Chart_Frame_Pin_Color;
            foreach (FormulaAxisX formulaAxisX in myFormulaArea.AxisXs)
            {
                formulaAxisX.Back.FrameColor = Main.CurrentTheme.Chart_Frame_Pin_Color;
                formulaAxisX.Back.FrameWidth = 1;
            }
            foreach (FormulaAxisY formulaAxisY in myFormulaArea.AxisYs)
            {
                formulaAxisY.Back.FrameColor = Main.CurrentTheme.Chart_Frame_Pin_Color;
                formulaAxisY.Back.FrameWidth = 1;
            }
        }
        /// <summary>
        /// Runs on each bind of the synthetic chart. Exceptions are logged so that a styling
        /// failure does not stop the bitmap from being taken.
        /// </summary>
        private void ChartControl_AfterBindData(object sender, EventArgs e)
        {
            try
            {
                ApplyChartProperties();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region - Dispose -
        /// <summary>
        /// Disposes the component container when it exists, then lets the base dialog dispose the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region - Designer Generated Code -

        /// <summary>
        /// Fixes the client size at 1031x523. The hard-coded positions in InitDesigner assume this
        /// size, and UpdateLayout's mirroring uses the form width that results.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // ChartSignatureDialog
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1031, 523);
            MaximumSize = new Size(1920, 1080);
            Name = Name_Strs.Gradient_ChartSignatureDialog;
            Text = Name_Strs.StockChart_rabitChart;
            ResumeLayout(false);
            PerformLayout();

        }

        /// <summary>
        /// 100 equals the thumbnail size used for avatar previews in AvatarButton_Click.
        /// </summary>
        public const int BASIC_PREVIEW_IMAGE_SIZE = 100;
        /// <summary>
        /// 150 equals the height the chosen avatar is scaled to before it goes into the signature.
        /// </summary>
        public const int BASIC_SIGNATURE_IMAGE_HEIGHT = 150;
        /// <summary>
        /// The signature under edit, either the caller's instance or a new default one. Every
        /// handler writes into it directly.
        /// </summary>
        private ChartSignature _signature;
        /// <summary>
        /// True from construction until the end of FillSignature. While set, handlers return at
        /// once, so programmatic control updates never change the signature.
        /// </summary>
        private bool _isDesigning;
        private ChartDataProvider _dataProvider;
        /// <summary>
        /// Full-size base for SignedImage, either the real shot or the synthetic chart when no shot
        /// was given.
        /// </summary>
        private Bitmap _previewImage;
        /// <summary>
        /// The current preview bitmap shown in the picture box, owned by this dialog and replaced
        /// on every UpdateShot.
        /// </summary>
        private Bitmap _drawnPreview;
        /// <summary>
        /// Base image for the on-screen preview. It is the same object as _previewImage unless the
        /// shot was smaller than the preview box.
        /// </summary>
        private Bitmap _shotSmall;
        /// <summary>
        /// True while a user-chosen avatar is set. It switches the avatar button between choosing
        /// and removing.
        /// </summary>
        private bool _hasUserMediaImage;
        /// <summary>
        /// Rectangle the preview draws the signature into. It always matches _shotSmall, and
        /// CreatePreviewImage may overwrite it.
        /// </summary>
        private RectangleF _chartRectangle;
        /// <summary>
        /// Rectangle SignedImage draws into on _previewImage. It is fixed once by Init.
        /// </summary>
        private RectangleF _signedRectangle;
        /// <summary>
        /// Synthetic chart used only inside CreatePreviewImage, and disposed there once its bitmap
        /// exists.
        /// </summary>
        private ChartWinControl _chartWinControl;
        /// <summary>
        /// Default chart properties, created in both constructors and read by ApplyChartProperties.
        /// </summary>
        private clsChartControlProperties _prop;
        private IContainer components;
        internal CustomGroupBox _finalSignGroupBox;
        internal CustomGroupBox _companyImageGroupBox;
        internal CustomButton _cancelChartSignatureButton;
        internal CustomButton _acceptChartSignatureButton;
        internal PictureBox _finalShotPictureBox;
        internal CustomLabel _userTextLabel;
        internal CustomLabel _imageDirectionLabel;
        internal CustomLabel _userImageLabel;
        internal PictureBox _centerImageInSign;
        internal CustomCheckBox _borderCheckBox;
        internal TransparncyTrackBar _backgroundTransparencyTrackBar;
        internal CustomComboBox _textAlignmentCombo;
        internal CustomLabel _textLocationLabel;
        internal CustomComboBox _imageDirectionCombo;
        internal CustomLabel _textDirectionLabel;
        internal CustomLabel _backgroundTransparencyLabel;
        internal ChooseColorIconControl _borderColorPanel;
        internal ChooseColorIconControl _backColorPanel;
        internal ChooseColorIconControl _textColorPanel;
        internal CustomNumericUpDown _fontSizeUpDown;
        internal CustomButton _avatarButton;
        internal CustomTextBox _userTextTextBox;
        internal CustomButton _boldButton;
        internal CustomButton _italicButton;
        internal ColorDialog _colorDialog;
        internal CustomCheckBox _backGroundCheckBox;
        internal CustomButton _chooseFontButton;
        internal CustomComboBox _textDirectionCombo;
        internal CustomHelpButton _watchTutorialsHelpButton;


        #endregion
    }
}
