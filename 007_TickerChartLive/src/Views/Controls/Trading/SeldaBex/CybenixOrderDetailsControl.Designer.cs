using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.ComboBox;
using ObtaRia;
using CustomTheme = ObtaRia;
using TickerChartLive_Properties;
using Common;
using TickerChartLive.Services.Trading.SeldaBex;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.SeldaBex
{
    public class CybenixOrderDetailsControl : CustomPanel
    {
        #region "Constructors"
        public CybenixOrderDetailsControl(TickerChartLive.Views.Screens.Trading.SeldaBex.SeldaBexBuyAndSellScreen parentForm)
        {
            _Form = parentForm;
            ContentContainer.AutoScroll = false;
            InitializeComponent();
            InitDesigner();
            UpdateLayout();

            this.MinimumSize = new Size(200, 100);

            Paint += ctrl_CybenixOrderDetails_Paint;
        }
        #endregion

        #region "Members"
        TickerChartLive.Views.Screens.Trading.SeldaBex.SeldaBexBuyAndSellScreen _Form;
        public CustomLabel lblPortfolio;
        public CustomComboBox comboPortfolio;
        public CustomTextBox txtConfirmedPortfolio;
        public CustomLabel lblCompanyName;
        public CustomLabel lblCompanyNameValue;
        public CustomLabel lblPurchasePower;
        public CustomLabel lblPurchasePowerValue;
        public decimal FreeQuantity = 0;
        public decimal PowerValue = 0;
        public string PowerCurrency = "";
        public CustomLabel lblQuantityPower;
        public CustomLabel lblQuantityPowerValue;
        public CustomLabel lblExecutionType;
        public CustomComboBox comboExecutionTypes;
        public CustomTextBox txtConfirmedExecutionType;
        public CustomLabel lblPrice;
        public CustomNumericUpDown numPrice;
        public CustomTextBox txtPrice;
        public CustomTextBox txtConfirmedPrice;
        public CustomLabel lblOverallQuantity;
        public CustomNumericUpDown numOverallQuantity;
        public InnerButton imgQytCalc;
        public CustomTextBox txtConfirmedOverallQuantity;
        public CustomLabel lblExpiration;
        public CustomComboBox comboExpirationTypes;
        public CustomComboBox comboNumberOfDays;
        public CustomTextBox txtConfirmedExpirationType;
        public CustomLabel lblVisibleQuantity;
        public CustomNumericUpDown numVisibleQuantity;
        public CustomTextBox txtConfirmedVisibleQuantity;
        public CustomLabel lblMinQuantity;
        public CustomNumericUpDown numMinQuantity;
        public CustomTextBox txtConfirmedMinQuantity;
        public CustomLabel lblTotalValue;
        public CustomTextBox txtTotalValue;
        public CustomTextBox txtConfirmedTotalValue;
        public CustomLabel lblValue;
        public CustomTextBox txtValue;
        public CustomTextBox txtConfirmedValue;
        public CustomLabel lblCommission;
        public CustomTextBox txtCommission;
        public CustomTextBox txtConfirmedCommission;
        public CustomLabel lblVAT;
        public CustomTextBox txtVAT;
        public CustomTextBox txtConfirmedVAT;
        public CustomTextButton btnShowAdvancedOptions;
        public CustomTextButton btnHideAdvancedOptions;
        internal CustomLoadingPanel _LoadingPanel;

        clsSeldaBexBuySellProperties _Properties;

        private System.ComponentModel.IContainer components;
        #endregion
        #region "Methods"
        #region "Initaiallize"
        private void InitDesigner()
        {
            #region "Portfolio"

            int _Top = 5;
            lblPortfolio = new CustomLabel();
            lblPortfolio.BackColor = Color.Transparent;
            lblPortfolio.Location = new Point(3, _Top);
            lblPortfolio.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexPortfolio, 91);
            lblPortfolio.Size = new Size(75, 30);
            lblPortfolio.NonResizableFont = true;
            lblPortfolio.TextAlign = ContentAlignment.MiddleLeft;
            lblPortfolio.SetFont(CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont);
            lblPortfolio.LabelForeColor = _Form._FontColor;


            comboPortfolio = new CustomComboBox(CustomTheme.Main.CurrentTheme.NormalFont.NonResizableFont);
            {
                var withBlock = this.comboPortfolio;
                withBlock.BackColor = Color.Transparent;
                withBlock.Location = new Point(lblPortfolio.Right + 5 - 1, _Top);
                withBlock.SelectedIndex = -1;
                withBlock.SelectedItem = null;
                withBlock.Size = new Size(this.Width - withBlock.Left - 5 + 1, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.NonResizableFont = true;
            }


            txtConfirmedPortfolio = new CustomTextBox();
            {
                var withBlock = this.txtConfirmedPortfolio;
                withBlock.Location = new Point(lblPortfolio.Right + 5, _Top);
                withBlock.Size = new Size(this.Width - withBlock.Left - 10, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Readonly = true;
                withBlock.HideSelection = true;
                withBlock.SelectedText = "";
                withBlock.SelectionLength = 0;
                withBlock.SelectionStart = 0;
                withBlock.NonResizableFont = true;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont;
            }

            _Top = _Top + 35;
            #endregion
            #region "CompanyName"

            lblCompanyName = new CustomLabel();
            lblCompanyName.BackColor = Color.Transparent;
            lblCompanyName.Location = new Point(3, _Top);
            lblCompanyName.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexCompanyName, 80);
            lblCompanyName.Size = new Size(75, 30);
            lblCompanyName.NonResizableFont = true;
            lblCompanyName.TextAlign = ContentAlignment.MiddleLeft;
            lblCompanyName.SetFont(CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont);
            lblCompanyName.LabelForeColor = _Form._FontColor;

            lblCompanyNameValue = new CustomLabel();
            {
                var withBlock = this.lblCompanyNameValue;
                withBlock.BackColor = Color.Transparent;
                withBlock.Location = new Point(lblCompanyName.Right + 5, _Top);
                withBlock.Text = "";
                withBlock.Size = new Size(this.Width - withBlock.Left, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.NonResizableFont = true;
                withBlock.TextAlign = ContentAlignment.MiddleLeft;
                withBlock.SetFont(CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont);
                withBlock.LabelForeColor = CustomTheme.Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_PurchasePowerColor;
            }

            _Top = _Top + 35;
            #endregion
            #region "PurchasePower"

            lblPurchasePower = new CustomLabel();
            lblPurchasePower.BackColor = Color.Transparent;
            lblPurchasePower.Location = new Point(3, _Top);
            lblPurchasePower.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexPurchasePower, 81);
            lblPurchasePower.Size = new Size(75, 30);
            lblPurchasePower.NonResizableFont = true;
            lblPurchasePower.TextAlign = ContentAlignment.MiddleLeft;
            lblPurchasePower.LabelForeColor = _Form._FontColor;
            lblPurchasePower.SetFont(CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont);

            lblPurchasePowerValue = new CustomLabel();
            {
                var withBlock = this.lblPurchasePowerValue;
                withBlock.BackColor = Color.Transparent;
                withBlock.Location = new Point(lblPurchasePower.Right + 5, _Top);
                withBlock.Text = "";
                withBlock.Size = new Size(this.Width - withBlock.Left, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.NonResizableFont = true;
                withBlock.TextAlign = ContentAlignment.MiddleLeft;
                withBlock.LabelForeColor = CustomTheme.Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_PurchasePowerColor;
                withBlock.Paint += lblPurchasePowerValue_Paint;
                withBlock.SetFont(CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont);
            }
            lblQuantityPower = new CustomLabel();
            lblQuantityPower.BackColor = Color.Transparent;
            lblQuantityPower.Location = new Point(3, _Top);
            lblQuantityPower.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexQuantityPower, 82);
            lblQuantityPower.Size = new Size(75, 30);
            lblQuantityPower.NonResizableFont = true;
            lblQuantityPower.TextAlign = ContentAlignment.MiddleLeft;
            lblQuantityPower.LabelForeColor = _Form._FontColor;
            lblQuantityPower.SetFont(CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont);
            lblQuantityPowerValue = new CustomLabel();
            {
                var withBlock = this.lblQuantityPowerValue;
                withBlock.BackColor = Color.Transparent;
                withBlock.Location = new Point(lblQuantityPower.Right + 5, _Top);
                withBlock.Text = "";
                withBlock.Size = new Size(this.Width - withBlock.Left, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.NonResizableFont = true;
                withBlock.TextAlign = ContentAlignment.MiddleLeft;
                withBlock.LabelForeColor = CustomTheme.Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_PurchasePowerColor;
                withBlock.Paint += lblQuantityPowerValue_Paint;
                withBlock.SetFont(CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont);
            }
            _Top = _Top + 35;
            #endregion
            #region "Execution types"
            lblExecutionType = new CustomLabel();
            lblExecutionType.BackColor = Color.Transparent;
            lblExecutionType.Location = new Point(3, _Top);
            lblExecutionType.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexExecutionType, 12);
            lblExecutionType.Size = new Size(75, 30);
            lblExecutionType.NonResizableFont = true;
            lblExecutionType.TextAlign = ContentAlignment.MiddleLeft;
            lblExecutionType.SetFont(CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont);
            lblExecutionType.LabelForeColor = _Form._FontColor;

            comboExecutionTypes = new CustomComboBox(CustomTheme.Main.CurrentTheme.NormalFont.NonResizableFont);
            {
                var withBlock = this.comboExecutionTypes;
                withBlock.BackColor = Color.Transparent;
                withBlock.Location = new Point(lblExecutionType.Right + 5 - 1, _Top);
                withBlock.SelectedIndex = -1;
                withBlock.SelectedItem = null;
                withBlock.Size = new Size(this.Width - withBlock.Left - 45 + 1, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.NonResizableFont = true;
            }

            txtConfirmedExecutionType = new CustomTextBox();
            {
                var withBlock = this.txtConfirmedExecutionType;
                withBlock.Location = new Point(lblExecutionType.Right + 5, _Top);
                withBlock.Size = new Size(this.Width - withBlock.Left - 10, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Readonly = true;
                withBlock.HideSelection = true;
                withBlock.SelectedText = "";
                withBlock.SelectionLength = 0;
                withBlock.SelectionStart = 0;
                withBlock.NonResizableFont = true;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont;
            }

            _Top = _Top + 35;
            #endregion
            #region "Price"

            lblPrice = new CustomLabel();
            lblPrice.BackColor = Color.Transparent;
            lblPrice.Location = new Point(3, _Top);
            lblPrice.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexPrice, 14);
            lblPrice.Size = new Size(75, 30);
            lblPrice.NonResizableFont = true;
            lblPrice.TextAlign = ContentAlignment.MiddleLeft;
            lblPrice.SetFont(CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont);
            lblPrice.LabelForeColor = _Form._FontColor;

            numPrice = new CustomNumericUpDown();
            {
                var withBlock = this.numPrice;
                withBlock.BackColor = Color.Transparent;
                withBlock.Location = new Point(lblPrice.Right + 5, _Top);
                withBlock.MaxValue = decimal.MaxValue;
                withBlock.MinValue = 0;
                withBlock.Step = 0.01m;
                withBlock.Size = new Size(this.Width - withBlock.Left - 45, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
                withBlock.DecimalPlaces = 2;
            }

            txtPrice = new CustomTextBox();
            {
                var withBlock = this.txtPrice;
                withBlock.BackColor = Color.Transparent;
                withBlock.Location = new Point(lblPrice.Right + 5, _Top);
                withBlock.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexExecutedAtOptimumPrice, 24);
                withBlock.Size = new Size(this.Width - withBlock.Left - 45, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Font = CustomTheme.Main.CurrentTheme.NormalFont.NonResizableFont;
                withBlock.Readonly = true;
            }

            txtConfirmedPrice = new CustomTextBox();
            {
                var withBlock = this.txtConfirmedPrice;
                withBlock.Location = new Point(lblPrice.Right + 5, _Top);
                withBlock.Size = new Size(this.Width - withBlock.Left - 10, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Readonly = true;
                withBlock.HideSelection = true;
                withBlock.SelectedText = "";
                withBlock.SelectionLength = 0;
                withBlock.SelectionStart = 0;
                withBlock.NonResizableFont = true;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            }

            _Top = _Top + 35;
            #endregion
            #region "Overall Quantity"

            lblOverallQuantity = new CustomLabel();
            lblOverallQuantity.BackColor = Color.Transparent;
            lblOverallQuantity.Location = new Point(3, _Top);
            lblOverallQuantity.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexOverallQuantity, 13);
            lblOverallQuantity.Size = new Size(75, 30);
            lblOverallQuantity.NonResizableFont = true;
            lblOverallQuantity.TextAlign = ContentAlignment.MiddleLeft;
            lblOverallQuantity.SetFont(CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont);
            lblOverallQuantity.LabelForeColor = _Form._FontColor;

            numOverallQuantity = new CustomNumericUpDown();
            {
                var withBlock = this.numOverallQuantity;
                withBlock.BackColor = Color.Transparent;
                withBlock.Location = new Point(lblOverallQuantity.Right + 5, _Top);
                withBlock.MaxValue = decimal.MaxValue;
                withBlock.MinValue = 0;
                withBlock.NumValue = 1;
                withBlock.Size = new Size(this.Width - withBlock.Left - 45, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
                withBlock.ThousandsSeparator = true;
            }

            imgQytCalc = new InnerButton();
            {
                var withBlock = this.imgQytCalc;
                withBlock.Location = new Point(numOverallQuantity.Right + 2, _Top + 3);
                withBlock.Size = new Size(24, 24);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                withBlock.InactiveImage = global::Common.DrawingUtils.SetImageOpacity(CustomTheme.Main.CurrentTheme.SeldaBex_BuyAndSell_Calc, 0.5f);
                withBlock.ActiveImage = global::Common.DrawingUtils.SetImageOpacity(CustomTheme.Main.CurrentTheme.SeldaBex_BuyAndSell_Calc, 0.5f);
                withBlock.HighlightedImage = CustomTheme.Main.CurrentTheme.SeldaBex_BuyAndSell_Calc;
            }
            
            txtConfirmedOverallQuantity = new CustomTextBox();
            {
                var withBlock = this.txtConfirmedOverallQuantity;
                withBlock.Location = new Point(lblOverallQuantity.Right + 5, _Top);
                withBlock.Size = new Size(this.Width - withBlock.Left - 10, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Readonly = true;
                withBlock.Visible = false;
                withBlock.HideSelection = true;
                withBlock.SelectedText = "";
                withBlock.SelectionLength = 0;
                withBlock.SelectionStart = 0;
                withBlock.NonResizableFont = true;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            }

            _Top = _Top + 35;
            #endregion
            #region "Expirations"

            lblExpiration = new CustomLabel();
            lblExpiration.BackColor = Color.Transparent;
            lblExpiration.Location = new Point(3, _Top);
            lblExpiration.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexExpiration, 15);
            lblExpiration.Size = new Size(75, 30);
            lblExpiration.NonResizableFont = true;
            lblExpiration.TextAlign = ContentAlignment.MiddleLeft;
            lblExpiration.SetFont(CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont);
            lblExpiration.LabelForeColor = _Form._FontColor;

            comboExpirationTypes = new CustomComboBox(CustomTheme.Main.CurrentTheme.NormalFont.NonResizableFont);
            {
                var withBlock = this.comboExpirationTypes;
                withBlock.BackColor = Color.Transparent;
                withBlock.Location = new Point(lblExpiration.Right + 5 - 1, _Top);
                withBlock.SelectedIndex = -1;
                withBlock.SelectedItem = null;
                withBlock.Size = new Size(this.Width - withBlock.Left - 45 + 1, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.NonResizableFont = true;
            }

            comboNumberOfDays = new CustomComboBox(CustomTheme.Main.CurrentTheme.SmallNumberFont.NonResizableFont);
            {
                var withBlock = this.comboNumberOfDays;
                withBlock.BackColor = Color.Transparent;
                withBlock.Location = new Point(comboExpirationTypes.Right + 1, _Top);
                withBlock.SelectedIndex = -1;
                withBlock.SelectedItem = null;
                withBlock.Size = new Size(44, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                withBlock.NonResizableFont = true;
                withBlock.Visible = false;
            }

            txtConfirmedExpirationType = new CustomTextBox();
            {
                var withBlock = this.txtConfirmedExpirationType;
                withBlock.Location = new Point(lblExpiration.Right + 5, _Top);
                withBlock.Size = new Size(this.Width - withBlock.Left - 10, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Readonly = true;
                withBlock.HideSelection = true;
                withBlock.SelectedText = "";
                withBlock.SelectionLength = 0;
                withBlock.SelectionStart = 0;
                withBlock.NonResizableFont = true;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont;
            }

            _Top = _Top + 35;
            #endregion
            #region "VisibleQuantity"

            lblVisibleQuantity = new CustomLabel();
            lblVisibleQuantity.BackColor = Color.Transparent;
            lblVisibleQuantity.Location = new Point(3, _Top);
            lblVisibleQuantity.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexVisibleQuantity, 75);
            lblVisibleQuantity.Size = new Size(75, 30);
            lblVisibleQuantity.NonResizableFont = true;
            lblVisibleQuantity.TextAlign = ContentAlignment.MiddleLeft;
            lblVisibleQuantity.SetFont(CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont);
            lblVisibleQuantity.LabelForeColor = _Form._FontColor;

            numVisibleQuantity = new CustomNumericUpDown();
            {
                var withBlock = this.numVisibleQuantity;
                withBlock.BackColor = Color.Transparent;
                withBlock.Location = new Point(lblVisibleQuantity.Right + 5, _Top);
                withBlock.MaxValue = decimal.MaxValue;
                withBlock.MinValue = 0;
                withBlock.NumValue = 0;
                withBlock.Size = new Size(this.Width - withBlock.Left - 45, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            }

            txtConfirmedVisibleQuantity = new CustomTextBox();
            {
                var withBlock = this.txtConfirmedVisibleQuantity;
                withBlock.Location = new Point(lblVisibleQuantity.Right + 5, _Top);
                withBlock.Size = new Size(this.Width - withBlock.Left - 10, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.NonResizableFont = true;
                withBlock.Readonly = true;
                withBlock.HideSelection = true;
                withBlock.SelectedText = "";
                withBlock.SelectionLength = 0;
                withBlock.SelectionStart = 0;
                withBlock.NonResizableFont = true;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            }

            _Top = _Top + 35;
            #endregion
            #region "MinQuantity"

            lblMinQuantity = new CustomLabel();
            lblMinQuantity.BackColor = Color.Transparent;
            lblMinQuantity.Location = new Point(3, _Top);
            lblMinQuantity.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexMinQuantity, 76);
            lblMinQuantity.Size = new Size(75, 30);
            lblMinQuantity.NonResizableFont = true;
            lblMinQuantity.TextAlign = ContentAlignment.MiddleLeft;
            lblMinQuantity.SetFont(CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont);
            lblMinQuantity.LabelForeColor = _Form._FontColor;

            numMinQuantity = new CustomNumericUpDown();
            {
                var withBlock = this.numMinQuantity;
                withBlock.BackColor = Color.Transparent;
                withBlock.Location = new Point(lblMinQuantity.Right + 5, _Top);
                withBlock.MaxValue = decimal.MaxValue;
                withBlock.MinValue = 0;
                withBlock.NumValue = 0;
                withBlock.Size = new Size(this.Width - withBlock.Left - 45, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            }

            txtConfirmedMinQuantity = new CustomTextBox();
            {
                var withBlock = this.txtConfirmedMinQuantity;
                withBlock.Location = new Point(lblMinQuantity.Right + 5, _Top);
                withBlock.Size = new Size(this.Width - withBlock.Left - 10, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Readonly = true;
                withBlock.NonResizableFont = true;
                withBlock.HideSelection = true;
                withBlock.SelectedText = "";
                withBlock.SelectionLength = 0;
                withBlock.SelectionStart = 0;
                withBlock.NonResizableFont = true;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            }

            _Top = _Top + 35;
            #endregion
            #region "Values"

            lblTotalValue = new CustomLabel();
            lblTotalValue.BackColor = Color.Transparent;
            lblTotalValue.Location = new Point(3, _Top);
            lblTotalValue.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexTotalValue, 16);
            lblTotalValue.Size = new Size(75, 30);
            lblTotalValue.NonResizableFont = true;
            lblTotalValue.TextAlign = ContentAlignment.MiddleLeft;
            lblTotalValue.SetFont(CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont);
            lblTotalValue.LabelForeColor = _Form._FontColor;

            txtTotalValue = new CustomTextBox();
            {
                var withBlock = this.txtTotalValue;
                withBlock.Location = new Point(lblTotalValue.Right + 5, _Top + 2);
                withBlock.Size = new Size(this.Width - withBlock.Left - 45, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Readonly = true;
                withBlock.HideSelection = true;
                withBlock.SelectedText = "";
                withBlock.SelectionLength = 0;
                withBlock.SelectionLength = 0;
                withBlock.Name = "T";
                withBlock.NonResizableFont = true;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            }

            txtConfirmedTotalValue = new CustomTextBox();
            {
                var withBlock = this.txtConfirmedTotalValue;
                withBlock.Location = new Point(lblTotalValue.Right + 5, _Top + 2);
                withBlock.Size = new Size(this.Width - withBlock.Left - 10, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Readonly = true;
                withBlock.HideSelection = true;
                withBlock.SelectedText = "";
                withBlock.SelectionLength = 0;
                withBlock.SelectionStart = 0;
                withBlock.NonResizableFont = true;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            }

            _Top = _Top + 35;
            #endregion
            #region "Value"

            lblValue = new CustomLabel();
            lblValue.BackColor = Color.Transparent;
            lblValue.Location = new Point(3, _Top);
            lblValue.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexValue, 85);
            lblValue.Size = new Size(75, 30);
            lblValue.NonResizableFont = true;
            lblValue.TextAlign = ContentAlignment.MiddleLeft;
            lblValue.SetFont(CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont);
            lblValue.LabelForeColor = _Form._FontColor;

            txtValue = new CustomTextBox();
            {
                var withBlock = this.txtValue;
                withBlock.Location = new Point(lblValue.Right + 5, _Top + 2);
                withBlock.Size = new Size(this.Width - withBlock.Left - 45, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Readonly = true;
                withBlock.HideSelection = true;
                withBlock.SelectedText = "";
                withBlock.SelectionLength = 0;
                withBlock.SelectionStart = 0;
                withBlock.NonResizableFont = true;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            }

            txtConfirmedValue = new CustomTextBox();
            {
                var withBlock = this.txtConfirmedValue;
                withBlock.Location = new Point(lblValue.Right + 5, _Top + 2);
                withBlock.Size = new Size(this.Width - withBlock.Left - 10, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Readonly = true;
                withBlock.HideSelection = true;
                withBlock.SelectedText = "";
                withBlock.SelectionLength = 0;
                withBlock.SelectionStart = 0;
                withBlock.NonResizableFont = true;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            }

            _Top = _Top + 35;
            #endregion
            #region "Commission"

            lblCommission = new CustomLabel();
            lblCommission.BackColor = Color.Transparent;
            lblCommission.Location = new Point(3, _Top);
            lblCommission.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexBuyAndSellComInsShack, 86);
            lblCommission.Size = new Size(75, 30);
            lblCommission.NonResizableFont = true;
            lblCommission.TextAlign = ContentAlignment.MiddleLeft;
            lblCommission.SetFont(CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont);
            lblCommission.LabelForeColor = _Form._FontColor;

            txtCommission = new CustomTextBox();
            {
                var withBlock = this.txtCommission;
                withBlock.Location = new Point(lblCommission.Right + 5, _Top + 2);
                withBlock.Size = new Size(this.Width - withBlock.Left - 45, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Readonly = true;
                withBlock.HideSelection = true;
                withBlock.SelectedText = "";
                withBlock.SelectionLength = 0;
                withBlock.SelectionStart = 0;
                withBlock.NonResizableFont = true;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            }

            txtConfirmedCommission = new CustomTextBox();
            {
                var withBlock = this.txtConfirmedCommission;
                withBlock.Location = new Point(lblCommission.Right + 5, _Top + 2);
                withBlock.Size = new Size(this.Width - withBlock.Left - 10, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Readonly = true;
                withBlock.HideSelection = true;
                withBlock.SelectedText = "";
                withBlock.SelectionLength = 0;
                withBlock.SelectionStart = 0;
                withBlock.NonResizableFont = true;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            }

            _Top = _Top + 35;
            #endregion
            #region "VAT"

            lblVAT = new CustomLabel();
            lblVAT.BackColor = Color.Transparent;
            lblVAT.Location = new Point(3, _Top);
            lblVAT.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexVAT, 87);
            lblVAT.Size = new Size(75, 30);
            lblVAT.NonResizableFont = true;
            lblVAT.TextAlign = ContentAlignment.MiddleLeft;
            lblVAT.SetFont(CustomTheme.Main.CurrentTheme.LargeFont.NonResizableFont);
            lblVAT.LabelForeColor = _Form._FontColor;

            txtVAT = new CustomTextBox();
            {
                var withBlock = this.txtVAT;
                withBlock.Location = new Point(lblValue.Right + 5, _Top + 2);
                withBlock.Size = new Size(this.Width - withBlock.Left - 45, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Readonly = true;
                withBlock.HideSelection = true;
                withBlock.SelectedText = "";
                withBlock.SelectionLength = 0;
                withBlock.SelectionStart = 0;
                withBlock.NonResizableFont = true;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            }

            txtConfirmedVAT = new CustomTextBox();
            {
                var withBlock = this.txtConfirmedVAT;
                withBlock.Location = new Point(lblValue.Right + 5, _Top + 2);
                withBlock.Size = new Size(this.Width - withBlock.Left - 10, 30);
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                withBlock.Readonly = true;
                withBlock.HideSelection = true;
                withBlock.SelectedText = "";
                withBlock.SelectionLength = 0;
                withBlock.SelectionStart = 0;
                withBlock.NonResizableFont = true;
                withBlock.Font = CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            }

            _Top = _Top + 35;
            #endregion
            #region "Advanced Options"

            btnShowAdvancedOptions = new CustomTextButton();
            {
                var withBlock = this.btnShowAdvancedOptions;
                withBlock.BackColor = Color.Transparent;
                withBlock.ButtonImage = CustomTheme.Main.CurrentTheme.SeldaBexBuyAndSell_ShowAdvancedOptions;
                withBlock.ButtonImageHover = CustomTheme.Main.CurrentTheme.SeldaBexBuyAndSell_ShowAdvancedOptions_MouseHover;
                withBlock.ButtonText = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexShowTradingOptions, 83);
                withBlock.ButtonForeColorHover = CustomTheme.Main.CurrentTheme.SeldaBexBuyAndSell_ShowAdvancedOptions_ForeColor;
                withBlock.ButtonForeColor = CustomTheme.Main.CurrentTheme.SeldaBexBuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover;
                withBlock.Location = new Point(lblTotalValue.Right + 5, _Top + 5 + 5);
                withBlock.Size = new Size(190, 21);
                withBlock.NonResizableFont = true;
                withBlock.ButtonFont = CustomTheme.Main.CurrentTheme.XSmallBoldFont;
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            }
            

            btnHideAdvancedOptions = new CustomTextButton();
            {
                var withBlock = this.btnHideAdvancedOptions;
                withBlock.BackColor = Color.Transparent;
                withBlock.ButtonImage = CustomTheme.Main.CurrentTheme.SeldaBexBuyAndSell_HideAdvancedOptions;
                withBlock.ButtonImageHover = CustomTheme.Main.CurrentTheme.SeldaBexBuyAndSell_HideAdvancedOptions_MouseHover;
                withBlock.ButtonText = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexHideTradingOptions, 84);
                withBlock.ButtonForeColorHover = CustomTheme.Main.CurrentTheme.SeldaBexBuyAndSell_HideAdvancedOptions_ForeColor;
                withBlock.ButtonForeColor = CustomTheme.Main.CurrentTheme.SeldaBexBuyAndSell_HideAdvancedOptions_ForeColor_MouseHover;
                withBlock.ButtonForeColor = CustomTheme.Main.CurrentTheme.SeldaBexBuyAndSell_HideAdvancedOptions_ForeColor_MouseHover;
                withBlock.Location = new Point(lblTotalValue.Right + 5, _Top + 5 + 5);
                withBlock.Size = new Size(190, 21);
                withBlock.NonResizableFont = true;
                withBlock.ButtonFont = CustomTheme.Main.CurrentTheme.XSmallBoldFont;
                withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            }

            #endregion
            #region "Loading Panel"

            _LoadingPanel = new CustomLoadingPanel();
            _LoadingPanel.Location = new Point(0, 0);
            _LoadingPanel.Dock = DockStyle.Fill;

            #endregion

            this.Controls.Add(lblPortfolio);
            this.Controls.Add(comboPortfolio);
            this.Controls.Add(txtConfirmedPortfolio);
            this.Controls.Add(lblCompanyName);
            this.Controls.Add(lblCompanyNameValue);
            this.Controls.Add(lblPurchasePower);
            this.Controls.Add(lblPurchasePowerValue);
            this.Controls.Add(lblQuantityPower);
            this.Controls.Add(lblQuantityPowerValue);
            this.Controls.Add(lblExecutionType);
            this.Controls.Add(comboExecutionTypes);
            this.Controls.Add(txtConfirmedExecutionType);
            this.Controls.Add(lblPrice);
            this.Controls.Add(numPrice);
            this.Controls.Add(txtPrice);
            this.Controls.Add(txtConfirmedPrice);
            this.Controls.Add(lblOverallQuantity);
            this.Controls.Add(numOverallQuantity);
            this.Controls.Add(imgQytCalc);
            this.Controls.Add(txtConfirmedOverallQuantity);
            this.Controls.Add(lblExpiration);
            this.Controls.Add(comboExpirationTypes);
            this.Controls.Add(comboNumberOfDays);
            this.Controls.Add(txtConfirmedExpirationType);
            if (!_Form.InEditMode)
            {
                Controls.Add(lblVisibleQuantity);
                Controls.Add(numVisibleQuantity);
                Controls.Add(txtConfirmedVisibleQuantity);
                Controls.Add(lblMinQuantity);
                Controls.Add(numMinQuantity);
                Controls.Add(txtConfirmedMinQuantity);
            }
            Controls.Add(lblTotalValue);
            Controls.Add(txtTotalValue);
            Controls.Add(txtConfirmedTotalValue);
            Controls.Add(lblValue);
            Controls.Add(txtValue);
            Controls.Add(txtConfirmedValue);
            Controls.Add(lblCommission);
            Controls.Add(txtCommission);
            Controls.Add(txtConfirmedCommission);
            Controls.Add(lblVAT);
            Controls.Add(txtVAT);
            Controls.Add(txtConfirmedVAT);
            if (!_Form.InEditMode)
            {
                this.Controls.Add(btnShowAdvancedOptions);
                this.Controls.Add(btnHideAdvancedOptions);
            }
            this.Controls.Add(_LoadingPanel);
        }
        public void UpdateUI(clsSeldaBexBuySellProperties properties)
        {
            _Properties = properties;

            UpdateControlsLocation();
            UpdateControlsVisiblity();
            UpdateTextBoxesProperties();
        }
        private void UpdateTextBoxesProperties()
        {
            SetTextProerties(txtConfirmedPortfolio);
            SetTextProerties(txtConfirmedExecutionType);
            SetTextProerties(txtConfirmedPrice);
            SetTextProerties(txtConfirmedOverallQuantity);
            SetTextProerties(txtConfirmedExpirationType);
            SetTextProerties(txtConfirmedVisibleQuantity);
            SetTextProerties(txtConfirmedMinQuantity);
            SetTextProerties(txtTotalValue);
            SetTextProerties(txtConfirmedTotalValue);
            SetTextProerties(txtValue);
            SetTextProerties(txtConfirmedValue);
            SetTextProerties(txtCommission);
            SetTextProerties(txtConfirmedCommission);
            SetTextProerties(txtVAT);
            SetTextProerties(txtConfirmedVAT);
        }
        private void UpdateControlsVisiblity()
        {
            bool showPortfolioCombobox = (TickerChartLive.Services.Trading.SeldaBex.SeldaBexService.Instance.Portfolios.ListPortfolios.Count > 1 && !_Properties.InConfirmationState);
            bool showConfirmedPortfolioLabel = (TickerChartLive.Services.Trading.SeldaBex.SeldaBexService.Instance.Portfolios.ListPortfolios.Count > 1 && _Properties.InConfirmationState);

            bool showExecutionTypeLabel = !_Properties.InConfirmationState && _Properties.OrderInfo.ExecutionType == SeldaBexOrderExecutionType.Limit;
            bool showExecutionPriceNumeric = !_Properties.InConfirmationState && _Properties.OrderInfo.ExecutionType == SeldaBexOrderExecutionType.Market;

            bool showExpirationTypeCombo = _Properties.ShowAdvancedOptions && !_Properties.InConfirmationState;
            bool showCalendarNumberOfDays = _Properties.ShowAdvancedOptions && !_Properties.InConfirmationState && _Properties.OrderInfo.ExpirationType == SeldaBexOrderExpirationType.Calendar;

            bool showVisibleQuantity = _Properties.ShowAdvancedOptions && !_Properties.InConfirmationState;
            bool showMinQuantity = _Properties.ShowAdvancedOptions && !_Properties.InConfirmationState;

            bool showShowAdvancedButton = !_Properties.InConfirmationState;
            bool showHideAdvancedButton = !_Properties.InConfirmationState;

            lblPortfolio.Visible = TickerChartLive.Services.Trading.SeldaBex.SeldaBexService.Instance.Portfolios.ListPortfolios.Count > 1;
            comboPortfolio.Visible = showPortfolioCombobox;
            comboPortfolio.Enabled = !_Form.InEditMode;
            txtConfirmedPortfolio.Visible = showConfirmedPortfolioLabel;

            lblPurchasePower.Visible = _Properties.OrderInfo.Type == SeldaBexOrderType.Buy;
            lblPurchasePowerValue.Visible = _Properties.OrderInfo.Type == SeldaBexOrderType.Buy;

            lblQuantityPower.Visible = _Properties.OrderInfo.Type == SeldaBexOrderType.Sell;
            lblQuantityPowerValue.Visible = _Properties.OrderInfo.Type == SeldaBexOrderType.Sell;

            comboExecutionTypes.Visible = showShowAdvancedButton;
            txtConfirmedExecutionType.Visible = _Properties.InConfirmationState;

            numPrice.Visible = showExecutionTypeLabel;
            txtPrice.Visible = showExecutionPriceNumeric;
            txtConfirmedPrice.Visible = _Properties.InConfirmationState;

            numOverallQuantity.Visible = showHideAdvancedButton;
            imgQytCalc.Visible = !_Properties.InConfirmationState && _Properties.OrderInfo.Type == SeldaBexOrderType.Buy;

            lblExpiration.Visible = _Properties.ShowAdvancedOptions;

            txtConfirmedOverallQuantity.Visible = _Properties.InConfirmationState;
            comboExpirationTypes.Visible = showExpirationTypeCombo;
            comboNumberOfDays.Visible = showCalendarNumberOfDays;
            txtConfirmedExpirationType.Visible = _Properties.ShowAdvancedOptions && _Properties.InConfirmationState;

            lblVisibleQuantity.Visible = _Properties.ShowAdvancedOptions;
            numVisibleQuantity.Visible = showVisibleQuantity;
            txtConfirmedVisibleQuantity.Visible = _Properties.ShowAdvancedOptions && _Properties.InConfirmationState;

            lblMinQuantity.Visible = _Properties.ShowAdvancedOptions;
            numMinQuantity.Visible = showMinQuantity;
            txtConfirmedMinQuantity.Visible = _Properties.ShowAdvancedOptions && _Properties.InConfirmationState;

            txtTotalValue.Visible = !_Properties.InConfirmationState;
            txtConfirmedTotalValue.Visible = _Properties.InConfirmationState;

            lblValue.Visible = _Properties.ShowAdvancedOptions;
            txtValue.Visible = !_Properties.InConfirmationState && _Properties.ShowAdvancedOptions;
            txtConfirmedValue.Visible = _Properties.InConfirmationState && _Properties.ShowAdvancedOptions;

            lblCommission.Visible = _Properties.ShowAdvancedOptions;
            txtCommission.Visible = !_Properties.InConfirmationState && _Properties.ShowAdvancedOptions;
            txtConfirmedCommission.Visible = _Properties.InConfirmationState && _Properties.ShowAdvancedOptions;

            lblVAT.Visible = _Properties.ShowAdvancedOptions;
            txtVAT.Visible = !_Properties.InConfirmationState && _Properties.ShowAdvancedOptions;
            txtConfirmedVAT.Visible = _Properties.InConfirmationState && _Properties.ShowAdvancedOptions;

            btnShowAdvancedOptions.Visible = !_Properties.InConfirmationState && !_Properties.ShowAdvancedOptions;
            btnHideAdvancedOptions.Visible = !_Properties.InConfirmationState && _Properties.ShowAdvancedOptions;
        }
        private void UpdateControlsLocation()
        {
            int _Top = 5;
            if (TickerChartLive.Services.Trading.SeldaBex.SeldaBexService.Instance.Portfolios.ListPortfolios.Count > 1)
            {
                lblPortfolio.Top = _Top;
                comboPortfolio.Top = _Top;
                txtConfirmedPortfolio.Top = _Top;
                _Top = _Top + 35;
            }

            lblCompanyName.Top = _Top;
            lblCompanyNameValue.Top = _Top;
            _Top = _Top + 35;

            lblPurchasePower.Top = _Top;
            lblPurchasePowerValue.Top = _Top;

            lblQuantityPower.Top = _Top;
            lblQuantityPowerValue.Top = _Top;
            _Top = _Top + 35;

            lblExecutionType.Top = _Top;
            comboExecutionTypes.Top = _Top;
            txtConfirmedExecutionType.Top = _Top;
            _Top = _Top + 35;

            lblPrice.Top = _Top;
            numPrice.Top = _Top;
            txtPrice.Top = _Top;
            txtConfirmedPrice.Top = _Top;
            _Top = _Top + 35;

            lblOverallQuantity.Top = _Top;
            numOverallQuantity.Top = _Top;
            imgQytCalc.Top = _Top + 3;
            txtConfirmedOverallQuantity.Top = _Top;
            _Top = _Top + 35;

            lblExpiration.Top = _Top;
            comboExpirationTypes.Top = _Top;
            comboNumberOfDays.Top = _Top;
            txtConfirmedExpirationType.Top = _Top;
            if (_Properties.ShowAdvancedOptions)
            {
                _Top = _Top + 35;
            }

            if (!_Form.InEditMode)
            {
                lblVisibleQuantity.Top = _Top;
                numVisibleQuantity.Top = _Top;
                txtConfirmedVisibleQuantity.Top = _Top;
                if (_Properties.ShowAdvancedOptions)
                {
                    _Top = _Top + 35;
                }

                lblMinQuantity.Top = _Top;
                numMinQuantity.Top = _Top;
                txtConfirmedMinQuantity.Top = _Top;
                if (_Properties.ShowAdvancedOptions)
                {
                    _Top = _Top + 35;
                }
            }

            lblTotalValue.Top = _Top;
            txtTotalValue.Top = _Top;
            txtConfirmedTotalValue.Top = _Top;
            if (_Properties.ShowAdvancedOptions)
            {
                _Top = _Top + 35;
            }

            lblValue.Top = _Top;
            txtValue.Top = _Top;
            txtConfirmedValue.Top = _Top;
            if (_Properties.ShowAdvancedOptions)
            {
                _Top = _Top + 35;
            }

            lblCommission.Top = _Top;
            txtCommission.Top = _Top;
            txtConfirmedCommission.Top = _Top;
            if (_Properties.ShowAdvancedOptions)
            {
                _Top = _Top + 35;
            }

            lblVAT.Top = _Top;
            txtVAT.Top = _Top;
            txtConfirmedVAT.Top = _Top;

            _Top = _Top + 45;

            if (!_Form.InEditMode)
            {
                btnShowAdvancedOptions.Top = _Top;
                btnHideAdvancedOptions.Top = _Top;
                _Top = _Top + (this.btnShowAdvancedOptions.Height + 5);
            }

            this.Height = _Top;
        }

        #endregion

        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    Control[] arrControls = new Control[Controls.Count];
                    for (int i = 0; i < Controls.Count; i++)
                    {
                        arrControls[i] = Controls[i];
                    }

                    ControlMirroringUtils.MirrorControls(arrControls, true, false);
                    comboNumberOfDays.RightToLeft = RightToLeft.No;
                }
            }
            catch (Exception ex)
            {
                global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

        }

        private void SetTextProerties(CustomTextBox txtBox)
        {
            if (_Properties.OrderInfo.Type == SeldaBexOrderType.Buy)
                txtBox.TextBox_FocusBorderColor = _Form._Buy_TextBox_BorderColor;
            else
                txtBox.TextBox_FocusBorderColor = _Form._Sell_TextBox_BorderColor;

            if (_Properties.OrderInfo.Type == SeldaBexOrderType.Buy)
                txtBox.TextBox_BorderColor = _Form._Buy_TextBox_BorderColor;
            else
                txtBox.TextBox_BorderColor = _Form._Sell_TextBox_BorderColor;

            if (_Properties.InConfirmationState)
            {
                if (_Properties.OrderInfo.Type == SeldaBexOrderType.Buy)
                    txtBox.BackColor = _Form._Buy_OrderInfo_BackColor;
                else
                    txtBox.BackColor = _Form._Sell_OrderInfo_BackColor;

                if (_Properties.OrderInfo.Type == SeldaBexOrderType.Buy)
                    txtBox.TextBoxBackColor = _Form._Buy_OrderInfo_BackColor;
                else
                    txtBox.TextBoxBackColor = _Form._Sell_OrderInfo_BackColor;

                if (_Properties.OrderInfo.Type == SeldaBexOrderType.Buy)
                    txtBox.CustomTextBackColor = _Form._Buy_OrderInfo_BackColor;
                else
                    txtBox.CustomTextBackColor = _Form._Sell_OrderInfo_BackColor;

                if (_Properties.OrderInfo.Type == SeldaBexOrderType.Buy)
                    txtBox.CustomTextBackColorMouseHover = _Form._Buy_OrderInfo_BackColor;
                else
                    txtBox.CustomTextBackColorMouseHover = _Form._Sell_OrderInfo_BackColor;

                if (_Properties.OrderInfo.Type == SeldaBexOrderType.Buy)
                    txtBox.InnerTextBox.BackColor = _Form._Buy_OrderInfo_BackColor;
                else
                    txtBox.InnerTextBox.BackColor = _Form._Sell_OrderInfo_BackColor;
            }
            else
            {
                txtBox.BackColor = CustomTheme.Main.CurrentTheme.ChildForm_BackColor;
                txtBox.TextBoxBackColor = CustomTheme.Main.CurrentTheme.ChildForm_BackColor;
                txtBox.CustomTextBackColor = CustomTheme.Main.CurrentTheme.ChildForm_BackColor;
                txtBox.CustomTextBackColorMouseHover = CustomTheme.Main.CurrentTheme.ChildForm_BackColor;
                txtBox.InnerTextBox.BackColor = CustomTheme.Main.CurrentTheme.ChildForm_BackColor;
            }
        }
        
        public void ShowLoadingImage()
        {
            this._LoadingPanel.Dock = DockStyle.Fill;
            _LoadingPanel.ShowLoadingImage();
        }
        public void HideLoadingImage()
        {
            _LoadingPanel.HideLoadingImage();
            if (_Properties != null && !_Properties.InConfirmationState)
            {
                numPrice.Focus();
                numPrice.SelectAllText();
            }
        }

        private void ctrl_CybenixOrderDetails_Paint(object sender, PaintEventArgs e)
        {
            Color bgColor = Color.Transparent;
            if (_Properties != null && _Properties.OrderInfo != null && _Properties.InConfirmationState)
            {
                if (_Properties.OrderInfo.Type == SeldaBexOrderType.Buy)
                    bgColor = _Form._Buy_OrderInfo_BackColor;
                else
                    bgColor = _Form._Sell_OrderInfo_BackColor;
            }

            Graphics g = e.Graphics;
            SmoothingMode oldSmoothMode = g.SmoothingMode;
            try
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                using (var path = DrawingUtils.RoundedRectangle(this.ClientRectangle, 5, 0))
                {
                    using (SolidBrush brsOrderInfoBackGround = new SolidBrush(bgColor))
                    {
                        g.FillPath(brsOrderInfoBackGround, path);
                    }
                }
            }
            finally
            {
                g.SmoothingMode = oldSmoothMode;
            }
        }
        
        private void lblPurchasePowerValue_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                string priceDisplayed = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(_Form.GetActiveSymbol(), (double)PowerValue, "");
                Graphics g = e.Graphics;

                SizeF szPrice = TextUtils.MeasureString(g, priceDisplayed, CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont);
                SizeF szCurrency = TextUtils.MeasureString(g, PowerCurrency, this.lblPurchasePowerValue.Font);

                RectangleF priceRect = new RectangleF(0, 0, szPrice.Width, this.lblPurchasePowerValue.Height);
                RectangleF currencyRect = new RectangleF(5 + szPrice.Width, 0, szCurrency.Width, this.lblPurchasePowerValue.Height);

                if (GlobalFlags.IsArabic)
                {
                    priceRect = new RectangleF(this.lblPurchasePowerValue.Width - szPrice.Width, 0, szPrice.Width, this.lblPurchasePowerValue.Height);
                    currencyRect = new RectangleF(priceRect.X - 5 - szCurrency.Width, 0, szCurrency.Width, this.lblPurchasePowerValue.Height);
                }

                var strFormat = StringFormatUtil.GetStringFormat((StringFormatUtil.StringFormatType)((int)StringFormatUtil.StringFormatType.Default),
                                                                                                  StringAlignment.Near, StringAlignment.Near,
                                                                                                  GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft : StringFormatFlags.DisplayFormatControl);

                using (var bPen = new SolidBrush(CustomTheme.Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_PurchasePowerColor))
                {
                    TextUtils.DrawString(g, priceDisplayed, CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont, bPen, priceRect, strFormat);
                }

                using (var bPen = new SolidBrush(this.lblPurchasePowerValue.ForeColor))
                {
                    TextUtils.DrawString(g, PowerCurrency, ((Control)this.lblPurchasePowerValue).Font, bPen, currencyRect, strFormat);
                }
            }
            catch (Exception ex)
            {
                global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        private void lblQuantityPowerValue_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                string priceDisplayed = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(_Form.GetActiveSymbol(), (double)FreeQuantity, "");
                string lable = TcTextTranslation.ArabizingFormText(TickerChartLive.Resources.Shared.seldaBexQuantity, 52);
                Graphics g = e.Graphics;

                SizeF szPrice = TextUtils.MeasureString(g, priceDisplayed, CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont);
                SizeF szCurrency = TextUtils.MeasureString(g, lable, this.lblQuantityPowerValue.Font);

                RectangleF priceRect = new RectangleF(0, 0, szPrice.Width, this.lblQuantityPowerValue.Height);
                RectangleF currencyRect = new RectangleF(5 + szPrice.Width, 0, szCurrency.Width, this.lblQuantityPowerValue.Height);

                if (GlobalFlags.IsArabic)
                {
                    priceRect = new RectangleF(this.lblQuantityPowerValue.Width - szPrice.Width, 0, szPrice.Width, this.lblQuantityPowerValue.Height);
                    currencyRect = new RectangleF(priceRect.X - 5 - szCurrency.Width, 0, szCurrency.Width, this.lblQuantityPowerValue.Height);
                }

                var strFormat = StringFormatUtil.GetStringFormat((StringFormatUtil.StringFormatType)((int)StringFormatUtil.StringFormatType.Default),
                                                                                                  StringAlignment.Near, StringAlignment.Near,
                                                                                                  GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft : StringFormatFlags.DisplayFormatControl);

                using (var bPen = new SolidBrush(CustomTheme.Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_PurchasePowerColor))
                {
                    TextUtils.DrawString(g, priceDisplayed, CustomTheme.Main.CurrentTheme.LargeNumberFont.NonResizableFont, bPen, priceRect, strFormat);
                }

                using (var bPen = new SolidBrush(this.lblQuantityPowerValue.ForeColor))
                {
                    TextUtils.DrawString(g, lable, ((Control)this.lblQuantityPowerValue).Font, bPen, currencyRect, strFormat);
                }
            }
            catch (Exception ex)
            {
                global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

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
            this.Size = new Size(600, 600);
        }
    }
}
