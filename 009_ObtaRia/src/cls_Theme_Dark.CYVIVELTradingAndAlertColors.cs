/*
 * Supplies the dark theme's colours and images for the buy-and-sell panel, portfolio and order
 * menus, the navigation bar, strategy back-testing, market-depth annotations, paper trading and
 * alerts, by overriding properties declared on cls_Theme. Each property is a plain get/set pair
 * over one field of this class, with no validation, conversion, fallback or change notification.
 * Callers holding a cls_Theme reference reach these bodies through virtual dispatch whenever the
 * instance is a cls_Theme_Dark. A read returns whatever was last assigned, so values must be
 * written before any control reads them. Controls that copied a value earlier keep the old one
 * until they read it again.
 */
using System.Drawing;

namespace ObtaRia
{
	public partial class cls_Theme_Dark : cls_Theme
	{
		/// <summary>
		/// The setter stores any Color as given, including Color.Empty or a fully transparent
		/// value, and the getter hands it back unchanged. Nothing here picks a substitute, so a
		/// missing assignment shows up directly in whatever control paints with it.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_Buy_ButtonEdit_BackColor
		{

			get
			{
				return cyvivelBuyAndSellBuyButtonEditBackColor;
			}
			set
			{
				cyvivelBuyAndSellBuyButtonEditBackColor = value;
			}

		}
		/// <summary>
		/// The hover colour has its own field and is not derived from the normal back colour above.
		/// Changing one leaves the other as it was, so both must be set when retheming the edit
		/// button.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_Buy_ButtonEdit_HoverBackColor
		{

			get
			{
				return cyvivelBuyAndSellBuyButtonEditHoverBackColor;
			}
			set
			{
				cyvivelBuyAndSellBuyButtonEditHoverBackColor = value;
			}

		}
		/// <summary>
		/// The Buy side in this file carries only the edit-button pair and this read-only text
		/// colour. The Sell side below has the same three plus order-info, quantity, text-box and
		/// continue/cancel entries.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_Buy_ReadOnlyText_BackColor
		{

			get
			{
				return cyvivelBuyAndSellBuyReadOnlyTextBackColor;
			}
			set
			{
				cyvivelBuyAndSellBuyReadOnlyTextBackColor = value;
			}

		}
		/// <summary>
		/// Color is a struct, so the getter returns a copy of the stored value. Changing a local
		/// copy never alters the theme; only assigning through this setter does.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_Sell_OrderInfo_BackColor
		{

			get
			{
				return cyvivelBuyAndSellSellOrderInfoBackColor;
			}
			set
			{
				cyvivelBuyAndSellSellOrderInfoBackColor = value;
			}

		}
		/// <summary>
		/// Has its own field, separate from the order-info back colour above. Assigning one does
		/// not change the other.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_Sell_FreeQuantityColor
		{

			get
			{
				return cyvivelBuyAndSellSellFreeQuantityColor;
			}
			set
			{
				cyvivelBuyAndSellSellFreeQuantityColor = value;
			}

		}
		/// <summary>
		/// Border colour for the Sell-side text box. It has no Buy-side counterpart in this file.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_Sell_TextBox_BorderColor
		{

			get
			{
				return cyvivelBuyAndSellSellTextBoxBorderColor;
			}
			set
			{
				cyvivelBuyAndSellSellTextBoxBorderColor = value;
			}

		}
		/// <summary>
		/// The continue button has a back/hover pair like the edit buttons. Each value is stored
		/// independently, and no hover shade is computed from the base.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_Sell_ButtonContinue_BackColor
		{

			get
			{
				return cyvivelBuyAndSellSellButtonContinueBackColor;
			}
			set
			{
				cyvivelBuyAndSellSellButtonContinueBackColor = value;
			}

		}
		/// <summary>
		/// A hover value left unassigned is returned as whatever the field holds. It is not
		/// replaced by the normal back colour.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_Sell_ButtonContinue_HoverBackColor
		{

			get
			{
				return cyvivelBuyAndSellSellButtonContinueHoverBackColor;
			}
			set
			{
				cyvivelBuyAndSellSellButtonContinueHoverBackColor = value;
			}

		}
		/// <summary>
		/// One field backs this value, so every control that reads it for either the continue or
		/// the edit button paints with the same fore colour. Splitting them would mean a new
		/// property and field here and on the base.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_Sell_ButtonsContinueAndEdit_ForeColor
		{

			get
			{
				return cyvivelBuyAndSellSellButtonsContinueAndEditForeColor;
			}
			set
			{
				cyvivelBuyAndSellSellButtonsContinueAndEditForeColor = value;
			}

		}
		/// <summary>
		/// The cancel button follows the same back/hover pairing as continue and edit, again with
		/// two independent fields.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_Sell_ButtonCancel_BackColor
		{

			get
			{
				return cyvivelBuyAndSellSellButtonCancelBackColor;
			}
			set
			{
				cyvivelBuyAndSellSellButtonCancelBackColor = value;
			}

		}
		/// <summary>
		/// Assigning here affects only readers of this property. It does not reach the continue or
		/// edit hover colours.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_Sell_ButtonCancel_HoverBackColor
		{

			get
			{
				return cyvivelBuyAndSellSellButtonCancelHoverBackColor;
			}
			set
			{
				cyvivelBuyAndSellSellButtonCancelHoverBackColor = value;
			}

		}
		/// <summary>
		/// The Sell edit button has its own fields, distinct from the Buy edit button's. The two
		/// sides can therefore differ, and changing one does not touch the other.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_Sell_ButtonEdit_BackColor
		{

			get
			{
				return cyvivelBuyAndSellSellButtonEditBackColor;
			}
			set
			{
				cyvivelBuyAndSellSellButtonEditBackColor = value;
			}

		}
		/// <summary>
		/// Independent of the Sell edit back colour above. Both values must be set together for a
		/// consistent hover effect.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_Sell_ButtonEdit_HoverBackColor
		{

			get
			{
				return cyvivelBuyAndSellSellButtonEditHoverBackColor;
			}
			set
			{
				cyvivelBuyAndSellSellButtonEditHoverBackColor = value;
			}

		}
		/// <summary>
		/// Kept separate from the Buy read-only text back colour, even though the two play matching
		/// roles on each side.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_Sell_ReadOnlyText_BackColor
		{

			get
			{
				return cyvivelBuyAndSellSellReadOnlyTextBackColor;
			}
			set
			{
				cyvivelBuyAndSellSellReadOnlyTextBackColor = value;
			}

		}
		/// <summary>
		/// A stand-alone font colour with no paired back colour among these properties.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_CompanyInfo_FontColor
		{

			get
			{
				return cyvivelBuyAndSellCompanyInfoFontColor;
			}
			set
			{
				cyvivelBuyAndSellCompanyInfoFontColor = value;
			}

		}
		/// <summary>
		/// Image is a reference type, so the getter returns the very instance stored, not a copy. A
		/// caller that disposes or modifies it affects every other reader of this theme. The setter
		/// also does not dispose the image it replaces, and null is stored as given.
		/// </summary>
		public override Image CYVIVEL_BuyAndSell_Wraning_Icon
		{

			get
			{
				return cyvivelBuyAndSellWraningIcon;
			}
			set
			{
				cyvivelBuyAndSellWraningIcon = value;
			}

		}
		/// <summary>
		/// The warning font and back colours are separate fields from the warning icon above.
		/// Swapping the icon does not change the text or background.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_Warning_FontColor
		{

			get
			{
				return cyvivelBuyAndSellWarningFontColor;
			}
			set
			{
				cyvivelBuyAndSellWarningFontColor = value;
			}

		}
		public override Color CYVIVEL_BuyAndSell_Warning_BackColor
		{

			get
			{
				return cyvivelBuyAndSellWarningBackColor;
			}
			set
			{
				cyvivelBuyAndSellWarningBackColor = value;
			}

		}
		/// <summary>
		/// The portfolio options menu has three values here: back colour, mouse-over back colour
		/// and mouse-over fore colour. There is no non-hover fore colour among these properties.
		/// </summary>
		public override Color CYVIVEL_MyPortfolio_Options_BackColor
		{

			get
			{
				return cyvivelMyPortfolioOptionsBackColor;
			}
			set
			{
				cyvivelMyPortfolioOptionsBackColor = value;
			}

		}
		/// <summary>
		/// Mouse-over values are plain stored colours. Switching between normal and hover colours
		/// is left to the reader of these properties.
		/// </summary>
		public override Color CYVIVEL_MyPortfolio_Options_MouseOver_BackColor
		{

			get
			{
				return cyvivelMyPortfolioOptionsMouseOverBackColor;
			}
			set
			{
				cyvivelMyPortfolioOptionsMouseOverBackColor = value;
			}

		}
		public override Color CYVIVEL_MyPortfolio_Options_MouseOver_ForeColor
		{

			get
			{
				return cyvivelMyPortfolioOptionsMouseOverForeColor;
			}
			set
			{
				cyvivelMyPortfolioOptionsMouseOverForeColor = value;
			}

		}
		/// <summary>
		/// The orders options menu mirrors the portfolio trio with its own three fields. The two
		/// menus can be themed independently, and a change to one never reaches the other.
		/// </summary>
		public override Color CYVIVEL_MyOrders_Options_BackColor
		{

			get
			{
				return cyvivelMyOrdersOptionsBackColor;
			}
			set
			{
				cyvivelMyOrdersOptionsBackColor = value;
			}

		}
		public override Color CYVIVEL_MyOrders_Options_MouseOver_BackColor
		{

			get
			{
				return cyvivelMyOrdersOptionsMouseOverBackColor;
			}
			set
			{
				cyvivelMyOrdersOptionsMouseOverBackColor = value;
			}

		}
		public override Color CYVIVEL_MyOrders_Options_MouseOver_ForeColor
		{

			get
			{
				return cyvivelMyOrdersOptionsMouseOverForeColor;
			}
			set
			{
				cyvivelMyOrdersOptionsMouseOverForeColor = value;
			}

		}
		/// <summary>
		/// Like the other Image properties, this stores and returns one shared instance. Callers
		/// drawing it should not dispose it, since later reads return the same object.
		/// </summary>
		public override Image CYVIVEL_BuyAndSell_Calc
		{

			get
			{
				return cyvivelBuyAndSellCalc;
			}
			set
			{
				cyvivelBuyAndSellCalc = value;
			}

		}
		/// <summary>
		/// The calculator panel's fore and border colours are independent of the calculator image
		/// above.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_Calc_Pnl_ForeColor
		{

			get
			{
				return cyvivelBuyAndSellCalcPnlForeColor;
			}
			set
			{
				cyvivelBuyAndSellCalcPnlForeColor = value;
			}

		}
		public override Color CYVIVEL_BuyAndSell_Calc_Pnl_BorderColor
		{

			get
			{
				return cyvivelBuyAndSellCalcPnlBorderColor;
			}
			set
			{
				cyvivelBuyAndSellCalcPnlBorderColor = value;
			}

		}
		/// <summary>
		/// These send-button names drop the underscore after CYVIVEL, unlike their neighbours. They
		/// must still match the base declarations exactly for override to compile.
		/// </summary>
		public override Color CYVIVELBuyAndSell_SendButton_ForeColor
		{

			get
			{
				return cyvivelBuyAndSellSendButtonForeColor;
			}
			set
			{
				cyvivelBuyAndSellSendButtonForeColor = value;
			}

		}
		/// <summary>
		/// The send button has four values per side: back, hover back, border and hover border.
		/// These sit alongside the single fore colour just above, which both the buy and sell send
		/// buttons share.
		/// </summary>
		public override Color CYVIVELBuyAndSell_SendButton_Buy_BackColor
		{

			get
			{
				return cyvivelBuyAndSellSendButtonBuyBackColor;
			}
			set
			{
				cyvivelBuyAndSellSendButtonBuyBackColor = value;
			}

		}
		public override Color CYVIVELBuyAndSell_SendButton_Buy_HoverBackColor
		{

			get
			{
				return cyvivelBuyAndSellSendButtonBuyHoverBackColor;
			}
			set
			{
				cyvivelBuyAndSellSendButtonBuyHoverBackColor = value;
			}

		}
		/// <summary>
		/// The border and hover border have their own fields, so the border can stay fixed while
		/// only the back colour changes on hover, or the reverse.
		/// </summary>
		public override Color CYVIVELBuyAndSell_SendButton_Buy_BorderColor
		{

			get
			{
				return cyvivelBuyAndSellSendButtonBuyBorderColor;
			}
			set
			{
				cyvivelBuyAndSellSendButtonBuyBorderColor = value;
			}

		}
		public override Color CYVIVELBuyAndSell_SendButton_Buy_HoverBorderColor
		{

			get
			{
				return cyvivelBuyAndSellSendButtonBuyHoverBorderColor;
			}
			set
			{
				cyvivelBuyAndSellSendButtonBuyHoverBorderColor = value;
			}

		}
		/// <summary>
		/// The Sell send-button set repeats the Buy set with separate fields. Setting a Buy value
		/// leaves the matching Sell value untouched.
		/// </summary>
		public override Color CYVIVELBuyAndSell_SendButton_Sell_BackColor
		{

			get
			{
				return cyvivelBuyAndSellSendButtonSellBackColor;
			}
			set
			{
				cyvivelBuyAndSellSendButtonSellBackColor = value;
			}

		}
		public override Color CYVIVELBuyAndSell_SendButton_Sell_HoverBackColor
		{

			get
			{
				return cyvivelBuyAndSellSendButtonSellHoverBackColor;
			}
			set
			{
				cyvivelBuyAndSellSendButtonSellHoverBackColor = value;
			}

		}
		/// <summary>
		/// Sell border colour, stored independently of the Sell back colour and of both Buy border
		/// colours.
		/// </summary>
		public override Color CYVIVELBuyAndSell_SendButton_Sell_BorderColor
		{

			get
			{
				return cyvivelBuyAndSellSendButtonSellBorderColor;
			}
			set
			{
				cyvivelBuyAndSellSendButtonSellBorderColor = value;
			}

		}
		public override Color CYVIVELBuyAndSell_SendButton_Sell_HoverBorderColor
		{

			get
			{
				return cyvivelBuyAndSellSendButtonSellHoverBorderColor;
			}
			set
			{
				cyvivelBuyAndSellSendButtonSellHoverBorderColor = value;
			}

		}
		/// <summary>
		/// A single back colour for the logo area, unrelated to any other property in this class.
		/// </summary>
		public override Color CYVIVEL_Logo_BackColor
		{

			get
			{
				return cyvivelLogoBackColor;
			}
			set
			{
				cyvivelLogoBackColor = value;
			}

		}
		/// <summary>
		/// Price/volume colours split by selection state. The font colour is shared by the buy and
		/// sell sides, while back colours exist per side, so there are six values in all: two font
		/// and four back.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_PriceVolume_SelectedFontColor
		{

			get
			{
				return cyvivelBuyAndSellPriceVolumeSelectedFontColor;
			}
			set
			{
				cyvivelBuyAndSellPriceVolumeSelectedFontColor = value;
			}

		}
		/// <summary>
		/// Buy-side back colour for the selected state. Its counterpart for the unselected state is
		/// the BuyNotSelected property further down.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_PriceVolume_BuySelected_BackColor
		{

			get
			{
				return cyvivelBuyAndSellPriceVolumeBuySelectedBackColor;
			}
			set
			{
				cyvivelBuyAndSellPriceVolumeBuySelectedBackColor = value;
			}

		}
		public override Color CYVIVEL_BuyAndSell_PriceVolume_SellSelected_BackColor
		{

			get
			{
				return cyvivelBuyAndSellPriceVolumeSellSelectedBackColor;
			}
			set
			{
				cyvivelBuyAndSellPriceVolumeSellSelectedBackColor = value;
			}

		}
		/// <summary>
		/// Font colour for the unselected state, shared by both sides just like the selected font
		/// colour above.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_PriceVolume_NotSelectedFontColor
		{

			get
			{
				return cyvivelBuyAndSellPriceVolumeNotSelectedFontColor;
			}
			set
			{
				cyvivelBuyAndSellPriceVolumeNotSelectedFontColor = value;
			}

		}
		public override Color CYVIVEL_BuyAndSell_PriceVolume_BuyNotSelected_BackColor
		{

			get
			{
				return cyvivelBuyAndSellPriceVolumeBuyNotSelectedBackColor;
			}
			set
			{
				cyvivelBuyAndSellPriceVolumeBuyNotSelectedBackColor = value;
			}

		}
		public override Color CYVIVEL_BuyAndSell_PriceVolume_SellNotSelected_BackColor
		{

			get
			{
				return cyvivelBuyAndSellPriceVolumeSellNotSelectedBackColor;
			}
			set
			{
				cyvivelBuyAndSellPriceVolumeSellNotSelectedBackColor = value;
			}

		}

		/// <summary>
		/// There are four images: show and hide, each with a normal and a mouse-hover version. This
		/// class only stores them, and choosing which one to display belongs to the code that reads
		/// them.
		/// </summary>
		public override Image CYVIVEL_BuyAndSell_ShowAdvancedOptions
		{
			get
			{
				return cyvivelBuyAndSellShowAdvancedOptions;
			}
			set
			{
				cyvivelBuyAndSellShowAdvancedOptions = value;
			}
		}
		/// <summary>
		/// The hover image is a separate instance from the normal one. Assigning a new normal image
		/// does not update this one.
		/// </summary>
		public override Image CYVIVEL_BuyAndSell_ShowAdvancedOptions_MouseHover
		{
			get
			{
				return cyvivelBuyAndSellShowAdvancedOptionsMouseHover;
			}
			set
			{
				cyvivelBuyAndSellShowAdvancedOptionsMouseHover = value;
			}
		}
		public override Image CYVIVEL_BuyAndSell_HideAdvancedOptions
		{
			get
			{
				return cyvivelBuyAndSellHideAdvancedOptions;
			}
			set
			{
				cyvivelBuyAndSellHideAdvancedOptions = value;
			}
		}
		public override Image CYVIVEL_BuyAndSell_HideAdvancedOptions_MouseHover
		{
			get
			{
				return cyvivelBuyAndSellHideAdvancedOptionsMouseHover;
			}
			set
			{
				cyvivelBuyAndSellHideAdvancedOptionsMouseHover = value;
			}
		}
		/// <summary>
		/// The fore colours follow the same show/hide and normal/hover split as the images, giving
		/// four independent colour fields.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_ShowAdvancedOptions_ForeColor
		{
			get
			{
				return cyvivelBuyAndSellShowAdvancedOptionsForeColor;
			}
			set
			{
				cyvivelBuyAndSellShowAdvancedOptionsForeColor = value;
			}
		}
		public override Color CYVIVEL_BuyAndSell_HideAdvancedOptions_ForeColor
		{
			get
			{
				return cyvivelBuyAndSellHideAdvancedOptionsForeColor;
			}
			set
			{
				cyvivelBuyAndSellHideAdvancedOptionsForeColor = value;
			}
		}
		/// <summary>
		/// A missing hover fore colour is not filled in from the normal fore colour. Each of the
		/// four needs its own assignment.
		/// </summary>
		public override Color CYVIVEL_BuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover
		{
			get
			{
				return cyvivelBuyAndSellShowAdvancedOptionsForeColorMouseHover;
			}
			set
			{
				cyvivelBuyAndSellShowAdvancedOptionsForeColorMouseHover = value;
			}
		}
		public override Color CYVIVEL_BuyAndSell_HideAdvancedOptions_ForeColor_MouseHover
		{
			get
			{
				return cyvivelBuyAndSellHideAdvancedOptionsForeColorMouseHover;
			}
			set
			{
				cyvivelBuyAndSellHideAdvancedOptionsForeColorMouseHover = value;
			}
		}

		/// <summary>
		/// The exit and enter back colours are a generic pair with no section prefix. Each is
		/// stored in its own field.
		/// </summary>
		public override Color ExitBackColor
		{
			get
			{
				return exitBackColor;
			}
			set
			{
				exitBackColor = value;
			}
		}
		public override Color EnterBackColor
		{
			get
			{
				return enterBackColor;
			}
			set
			{
				enterBackColor = value;
			}
		}
		/// <summary>
		/// The numbered back colours 1 and 2 are separate fields, and so are the checked variants
		/// below. Setting one numbered value does not imply anything about the other.
		/// </summary>
		public override Color NavigationBar_Button_BackColor1
		{
			get
			{
				return navigationBarButtonBackColor1;
			}
			set
			{
				navigationBarButtonBackColor1 = value;
			}
		}

		public override Color NavigationBar_Button_BackColor2
		{
			get
			{
				return navigationBarButtonBackColor2;
			}
			set
			{
				navigationBarButtonBackColor2 = value;
			}
		}

		public override Color NavigationBar_Button_MouseHoverColor
		{
			get
			{
				return navigationBarButtonMouseHoverColor;
			}
			set
			{
				navigationBarButtonMouseHoverColor = value;
			}
		}

		/// <summary>
		/// Checked-state back colours are stored apart from the unchecked ones. A control must
		/// choose between them by state, because nothing here switches automatically.
		/// </summary>
		public override Color NavigationBar_Button_CheckedBackColor1
		{
			get
			{
				return navigationBarButtonCheckedBackColor1;
			}
			set
			{
				navigationBarButtonCheckedBackColor1 = value;
			}
		}

		public override Color NavigationBar_Button_CheckedBackColor2
		{
			get
			{
				return navigationBarButtonCheckedBackColor2;
			}
			set
			{
				navigationBarButtonCheckedBackColor2 = value;
			}
		}

		/// <summary>
		/// Text colours also come as an unchecked/checked pair, independent of the back colours
		/// above.
		/// </summary>
		public override Color NavigationBar_Button_TextColor
		{
			get
			{
				return navigationBarButtonTextColor;
			}
			set
			{
				navigationBarButtonTextColor = value;
			}
		}

		public override Color NavigationBar_Button_CheckedTextColor
		{
			get
			{
				return navigationBarButtonCheckedTextColor;
			}
			set
			{
				navigationBarButtonCheckedTextColor = value;
			}
		}

		/// <summary>
		/// The border and background colours cover the navigation bar itself rather than its
		/// buttons.
		/// </summary>
		public override Color NavigationBar_BorderColor
		{
			get
			{
				return navigationBarBorderColor;
			}
			set
			{
				navigationBarBorderColor = value;
			}
		}

		public override Color NavigationBar_BackgroundColor
		{
			get
			{
				return navigationBarBackgroundColor;
			}
			set
			{
				navigationBarBackgroundColor = value;
			}
		}

		/// <summary>
		/// Three formula-data series each have an up and a down colour, six fields in total. Each
		/// one is assigned on its own, so series 1 can change without affecting series 2 or 3.
		/// </summary>
		public override Color StrategyHistoricalData_FormulaData1_UpColor
		{
			get
			{
				return strategyHistoricalDataFormulaData1UpColor;
			}
			set
			{
				strategyHistoricalDataFormulaData1UpColor = value;
			}
		}

		public override Color StrategyHistoricalData_FormulaData1_DownColor
		{
			get
			{
				return strategyHistoricalDataFormulaData1DownColor;
			}
			set
			{
				strategyHistoricalDataFormulaData1DownColor = value;
			}
		}

		public override Color StrategyHistoricalData_FormulaData2_UpColor
		{
			get
			{
				return strategyHistoricalDataFormulaData2UpColor;
			}
			set
			{
				strategyHistoricalDataFormulaData2UpColor = value;
			}
		}

		public override Color StrategyHistoricalData_FormulaData2_DownColor
		{
			get
			{
				return strategyHistoricalDataFormulaData2DownColor;
			}
			set
			{
				strategyHistoricalDataFormulaData2DownColor = value;
			}
		}

		public override Color StrategyHistoricalData_FormulaData3_UpColor
		{
			get
			{
				return strategyHistoricalDataFormulaData3UpColor;
			}
			set
			{
				strategyHistoricalDataFormulaData3UpColor = value;
			}
		}

		public override Color StrategyHistoricalData_FormulaData3_DownColor
		{
			get
			{
				return strategyHistoricalDataFormulaData3DownColor;
			}
			set
			{
				strategyHistoricalDataFormulaData3DownColor = value;
			}
		}

		/// <summary>
		/// Back and font colours for the back-testing stops actions, stored separately so they can
		/// contrast.
		/// </summary>
		public override Color Strategy_BackTesting_Actions_Stops_BackColor
		{
			get
			{
				return strategyBackTestingActionsStopsBackColor;
			}
			set
			{
				strategyBackTestingActionsStopsBackColor = value;
			}
		}

		public override Color Strategy_BackTesting_Actions_Stops_FontColor
		{
			get
			{
				return strategyBackTestingActionsStopsFontColor;
			}
			set
			{
				strategyBackTestingActionsStopsFontColor = value;
			}
		}

		/// <summary>
		/// The saved back-testing result view has seven values here: header fore, fields fore,
		/// line, up fore, down fore, actions back and overall back. Each has its own field.
		/// </summary>
		public override Color SavingStrategyBackTestingResult_HeaderForeColor
		{
			get
			{
				return savingStrategyBackTestingResultHeaderForeColor;
			}
			set
			{
				savingStrategyBackTestingResultHeaderForeColor = value;
			}
		}

		public override Color SavingStrategyBackTestingResult_FieldsForeColor
		{
			get
			{
				return savingStrategyBackTestingResultFieldsForeColor;
			}
			set
			{
				savingStrategyBackTestingResultFieldsForeColor = value;
			}
		}

		public override Color SavingStrategyBackTestingResult_LineColors
		{
			get
			{
				return savingStrategyBackTestingResultLineColors;
			}
			set
			{
				savingStrategyBackTestingResultLineColors = value;
			}
		}

		/// <summary>
		/// Up and down fore colours are independent. No down colour is derived from the up colour.
		/// </summary>
		public override Color SavingStrategyBackTestingResult_UpForeColor
		{
			get
			{
				return savingStrategyBackTestingResultUpForeColor;
			}
			set
			{
				savingStrategyBackTestingResultUpForeColor = value;
			}
		}

		public override Color SavingStrategyBackTestingResult_DownForeColor
		{
			get
			{
				return savingStrategyBackTestingResultDownForeColor;
			}
			set
			{
				savingStrategyBackTestingResultDownForeColor = value;
			}
		}

		public override Color SavingStrategyBackTestingResult_ActionsBackColor
		{
			get
			{
				return savingStrategyBackTestingResultActionsBackColor;
			}
			set
			{
				savingStrategyBackTestingResultActionsBackColor = value;
			}
		}

		public override Color SavingStrategyBackTestingResult_BackColor
		{
			get
			{
				return savingStrategyBackTestingResultBackColor;
			}
			set
			{
				savingStrategyBackTestingResultBackColor = value;
			}
		}
		/// <summary>
		/// Market-depth annotation colours cover the bid back, ask back, area back, more-bar circle
		/// and tooltip fore. Each is stored in its own field.
		/// </summary>
		public override Color MarketDepthAnnotation_BidBackColor
		{
			get
			{
				return marketDepthAnnotationBidBackColor;
			}
			set
			{
				marketDepthAnnotationBidBackColor = value;
			}
		}

		public override Color MarketDepthAnnotation_AskBackColor
		{
			get
			{
				return marketDepthAnnotationAskBackColor;
			}
			set
			{
				marketDepthAnnotationAskBackColor = value;
			}
		}

		public override Color MarketDepthAnnotation_MDAreaBackColor
		{
			get
			{
				return marketDepthAnnotationMDAreaBackColor;
			}
			set
			{
				marketDepthAnnotationMDAreaBackColor = value;
			}
		}

		public override Color MarketDepthAnnotation_MoreBarCircleColor
		{
			get
			{
				return marketDepthAnnotationMoreBarCircleColor;
			}
			set
			{
				marketDepthAnnotationMoreBarCircleColor = value;
			}
		}
		public override Color MarketDepthAnnotation_ToolTipForeColor
		{
			get
			{
				return marketDepthAnnotationToolTipForeColor;
			}
			set
			{
				marketDepthAnnotationToolTipForeColor = value;
			}
		}
		/// <summary>
		/// A single colour with no section prefix, kept in its own field like every other value
		/// here.
		/// </summary>
		public override Color OrderOnChart
		{
			get
			{
				return orderOnChart;
			}
			set
			{
				orderOnChart = value;
			}
		}
		/// <summary>
		/// The more-bid and more-ask images share the same ownership rule as the other Image
		/// properties. The instance is shared, it is not copied on read, and it is not disposed
		/// when replaced.
		/// </summary>
		public override Image MarketDepthAnnotation_MoreBidImage
		{
			get
			{
				return marketDepthAnnotationMoreBidImage;
			}
			set
			{
				marketDepthAnnotationMoreBidImage = value;
			}
		}
		public override Image MarketDepthAnnotation_MoreAskImage
		{
			get
			{
				return marketDepthAnnotationMoreAskImage;
			}
			set
			{
				marketDepthAnnotationMoreAskImage = value;
			}
		}
		/// <summary>
		/// Paper-trading notification headlines have line, up and down colours, each stored
		/// independently.
		/// </summary>
		public override Color PaperTrading_RealTimeNotificationHeadline_LineColor
		{
			get
			{
				return paperTradingRealTimeNotificationHeadlineLineColor;
			}
			set
			{
				paperTradingRealTimeNotificationHeadlineLineColor = value;
			}
		}
		public override Color PaperTrading_RealTimeNotificationHeadline_UpColor
		{
			get
			{
				return paperTradingRealTimeNotificationHeadlineUpColor;
			}
			set
			{
				paperTradingRealTimeNotificationHeadlineUpColor = value;
			}
		}
		public override Color PaperTrading_RealTimeNotificationHeadline_DownColor
		{
			get
			{
				return paperTradingRealTimeNotificationHeadlineDownColor;
			}
			set
			{
				paperTradingRealTimeNotificationHeadlineDownColor = value;
			}
		}
		/// <summary>
		/// The alerts log has separate enter and exit filter colours. Neither is computed from the
		/// other.
		/// </summary>
		public override Color AlertsLog_EnterFilterColor
		{
			get
			{
				return alertsLogEnterFilterColor;
			}
			set
			{
				alertsLogEnterFilterColor = value;
			}
		}
		public override Color AlertsLog_ExitFilterColor
		{
			get
			{
				return alertsLogExitFilterColor;
			}
			set
			{
				alertsLogExitFilterColor = value;
			}
		}
		/// <summary>
		/// A fore colour for the alert center's companies filter column, separate from the
		/// alert-type colours that follow.
		/// </summary>
		public override Color AlertCenter_FilterCompaniesColumn_ForeColor
		{
			get
			{
				return alertCenterFilterCompaniesColumnForeColor;
			}
			set
			{
				alertCenterFilterCompaniesColumnForeColor = value;
			}
		}

		/// <summary>
		/// Five alert kinds each have a colour here: normal, filter, chart, trend and smart. Each
		/// kind also has a text colour further down, so changing one leaves its text colour as it
		/// was.
		/// </summary>
		public override Color NormalAlertColor
		{
			get
			{
				return normalAlertColor;
			}
			set
			{
				normalAlertColor = value;
			}
		}
		public override Color FilterAlertColor
		{
			get
			{
				return filterAlertColor;
			}
			set
			{
				filterAlertColor = value;
			}
		}
		public override Color ChartAlertColor
		{
			get
			{
				return chartAlertColor;
			}
			set
			{
				chartAlertColor = value;
			}
		}
		public override Color TrendAlertColor
		{
			get
			{
				return trendAlertColor;
			}
			set
			{
				trendAlertColor = value;
			}
		}
		public override Color SmartAlertColor
		{
			get
			{
				return smartAlertColor;
			}
			set
			{
				smartAlertColor = value;
			}
		}
		/// <summary>
		/// Alpha variants exist in this class for normal, filter, chart and trend alerts. They are
		/// stored apart from the plain alert colours, so updating one does not change the other.
		/// </summary>
		public override Color AlphaNormalAlertColor
		{
			get
			{
				return alphaNormalAlertColor;
			}
			set
			{
				alphaNormalAlertColor = value;
			}
		}
		public override Color AlphaFilterAlertColor
		{
			get
			{
				return alphaFilterAlertColor;
			}
			set
			{
				alphaFilterAlertColor = value;
			}
		}
		public override Color AlphaChartAlertColor
		{
			get
			{
				return alphaChartAlertColor;
			}
			set
			{
				alphaChartAlertColor = value;
			}
		}
		public override Color AlphaTrendAlertColor
		{
			get
			{
				return alphaTrendAlertColor;
			}
			set
			{
				alphaTrendAlertColor = value;
			}
		}
		/// <summary>
		/// Alert text colours match the five alert colours one-to-one by kind, each with its own
		/// field.
		/// </summary>
		public override Color NormalAlertTextColor
		{
			get
			{
				return normalAlertTextColor;
			}
			set
			{
				normalAlertTextColor = value;
			}
		}
		public override Color FilterAlertTextColor
		{
			get
			{
				return filterAlertTextColor;
			}
			set
			{
				filterAlertTextColor = value;
			}
		}
		public override Color ChartAlertTextColor
		{
			get
			{
				return chartAlertTextColor;
			}
			set
			{
				chartAlertTextColor = value;
			}
		}

		public override Color TrendAlertTextColor
		{
			get
			{
				return trendAlertTextColor;
			}
			set
			{
				trendAlertTextColor = value;
			}
		}
		public override Color SmartAlertTextColor
		{
			get
			{
				return smartAlertTextColor;
			}
			set
			{
				smartAlertTextColor = value;
			}
		}

		/// <summary>
		/// Normal and filter alert icons are stored at 24, 16 and 12 in their names, each as its
		/// own Image. Replacing one size does not update the others.
		/// </summary>
		public override Image NormalAlert_24
		{
			get
			{
				return normalAlert24;
			}
			set
			{
				normalAlert24 = value;
			}
		}

		public override Image NormalAlert_16
		{
			get
			{
				return normalAlert16;
			}
			set
			{
				normalAlert16 = value;
			}
		}

		public override Image NormalAlert_12
		{
			get
			{
				return normalAlert12;
			}
			set
			{
				normalAlert12 = value;
			}
		}
		public override Image FilterAlert_24
		{
			get
			{
				return filterAlert24;
			}
			set
			{
				filterAlert24 = value;
			}
		}

		public override Image FilterAlert_16
		{
			get
			{
				return filterAlert16;
			}
			set
			{
				filterAlert16 = value;
			}
		}

		public override Image FilterAlert_12
		{
			get
			{
				return filterAlert12;
			}
			set
			{
				filterAlert12 = value;
			}
		}


		/// <summary>
		/// Chart alert appears here only with the 24 icon. Like the other icons, it returns the
		/// stored instance and does not dispose the one it replaces.
		/// </summary>
		public override Image ChartAlert_24
		{
			get
			{
				return chartAlert24;
			}
			set
			{
				chartAlert24 = value;
			}
		}
	}

}
