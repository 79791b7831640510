/*
 * Gives cls_Theme_Light its overrides of cls_Theme's colour and image properties for trading
 * panels, order status text, chart markers, the status bar, workspace controls and icon sets.
 * Every property here is a plain pass-through: the getter returns one field and the setter assigns
 * that same field, with no validation, conversion, locking or change event. Code holding a
 * cls_Theme reference reaches these members through virtual dispatch, so reads and writes made
 * through the base type land on this class's fields when the instance is cls_Theme_Light. Because
 * nothing fires on assignment, a new value shows on screen only when a control reads the property
 * again.
 */
namespace ObtaRia
{
   public partial class cls_Theme_Light:cls_Theme
    {

       /// <summary>
       /// Color is a value type, so this getter hands back a copy of the stored colour. A caller
       /// that keeps or changes its copy does not alter this field, and a later assignment here
       /// does not reach colours already copied out.
       /// </summary>
       public override System.Drawing.Color TradeStation_MyOrders_Options_MouseOver_BackColor
       {
           get { return tradeStationMyOrdersOptionsMouseOverBackColor; }
           // Any Color is stored as given, including Color.Empty or a transparent colour, since
           // the setter applies no fallback, range check or alpha check.
           set { tradeStationMyOrdersOptionsMouseOverBackColor = value; }
       }


       /// <summary>
       /// Read and written apart from TradeStation_MyOrders_Options_MouseOver_BackColor. Setting
       /// one never touches the other's field, so both must be assigned to change the pair
       /// together.
       /// </summary>
       public override System.Drawing.Color TradeStation_MyOrders_Options_MouseOver_ForeColor
       {
           get { return tradeStationMyOrdersOptionsMouseOverForeColor; }
           set { tradeStationMyOrdersOptionsMouseOverForeColor = value; }
       }

       /// <summary>
       /// System.Drawing.Image is a reference type, so the getter returns the stored instance
       /// itself rather than a copy. Every reader shares that one object, and if any of them
       /// disposes it, this property goes on returning the disposed image.
       /// </summary>
       public override System.Drawing.Image TradeStation_OrderDetails_Calc
       {
           get { return tradeStationOrderDetailsCalc; }
           // The setter only swaps the reference: the image stored before is neither disposed nor
           // cloned. A null value is accepted and is what the getter then returns.
           set { tradeStationOrderDetailsCalc = value; }
       }

       /// <summary>
       /// The fore colour and the border colour below are two separate fields. Neither is computed
       /// from the other, so changing one leaves the other as it was.
       /// </summary>
       public override System.Drawing.Color TradeStation_BuyAndSell_Calc_Pnl_ForeColor
       {
           get { return tradeStationBuyAndSellCalcPnlForeColor; }
           set { tradeStationBuyAndSellCalcPnlForeColor = value; }
       }

       public override System.Drawing.Color TradeStation_BuyAndSell_Calc_Pnl_BorderColor
       {
           get { return tradeStationBuyAndSellCalcPnlBorderColor; }
           set { tradeStationBuyAndSellCalcPnlBorderColor = value; }
       }

       /// <summary>
       /// The send buttons have a single fore colour property, while their back and border colours
       /// come in separate Buy and Sell variants below.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_SendButton_ForeColor
       {
           get { return tradeStationBuyAndSellSendButtonForeColor; }
           set { tradeStationBuyAndSellSendButtonForeColor = value; }
       }

       /// <summary>
       /// The Buy send button keeps four independent fields: normal back, hover back, normal border
       /// and hover border. Setting the normal colour neither derives nor updates the hover colour,
       /// so each must be assigned on its own.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_SendButton_Buy_BackColor
       {
           get { return tradeStationBuyAndSellSendButtonBuyBackColor; }
           set { tradeStationBuyAndSellSendButtonBuyBackColor = value; }
       }

       /// <summary>
       /// Holds only the hover back colour. The normal back colour above is not read or changed
       /// here.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_SendButton_Buy_HoverBackColor
       {
           get { return tradeStationBuyAndSellSendButtonBuyHoverBackColor; }
           set { tradeStationBuyAndSellSendButtonBuyHoverBackColor = value; }
       }

       /// <summary>
       /// The border colour is stored apart from the back colours, so a button can show a border
       /// that differs from its fill.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_SendButton_Buy_BorderColor
       {
           get { return tradeStationBuyAndSellSendButtonBuyBorderColor; }
           set { tradeStationBuyAndSellSendButtonBuyBorderColor = value; }
       }

       /// <summary>
       /// The hover border is independent of the normal border. If it is never assigned, the getter
       /// returns whatever its field already holds.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_SendButton_Buy_HoverBorderColor
       {
           get { return tradeStationBuyAndSellSendButtonBuyHoverBorderColor; }
           set { tradeStationBuyAndSellSendButtonBuyHoverBorderColor = value; }
       }

       /// <summary>
       /// The Sell group matches the four Buy fields one for one, with separate storage. A Buy
       /// assignment never changes a Sell value, and a Sell assignment never changes a Buy value.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_SendButton_Sell_BackColor
       {
           get { return tradeStationBuyAndSellSendButtonSellBackColor; }
           set { tradeStationBuyAndSellSendButtonSellBackColor = value; }
       }

       /// <summary>
       /// Sell hover back colour, read and written on its own in the same way as the Buy hover
       /// colour.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_SendButton_Sell_HoverBackColor
       {
           get { return tradeStationBuyAndSellSendButtonSellHoverBackColor; }
           set { tradeStationBuyAndSellSendButtonSellHoverBackColor = value; }
       }

       /// <summary>
       /// Sell border colour. Writing it leaves the Sell back and hover fields untouched.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_SendButton_Sell_BorderColor
       {
           get { return tradeStationBuyAndSellSendButtonSellBorderColor; }
           set { tradeStationBuyAndSellSendButtonSellBorderColor = value; }
       }

       public override System.Drawing.Color TradeStationBuyAndSell_SendButton_Sell_HoverBorderColor
       {
           get { return tradeStationBuyAndSellSendButtonSellHoverBorderColor; }
           set { tradeStationBuyAndSellSendButtonSellHoverBorderColor = value; }
       }

       /// <summary>
       /// Price/volume cells use separate font colours for the selected and not-selected states.
       /// Back colours split further by Buy or Sell side and by hover, so each combination below
       /// has its own property and field.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_PriceVolume_SelectedFontColor
       {
           get { return tradeStationBuyAndSellPriceVolumeSelectedFontColor; }
           set { tradeStationBuyAndSellPriceVolumeSelectedFontColor = value; }
       }

       /// <summary>
       /// Back colour for a selected Buy cell. It is independent of the Sell selected colour that
       /// follows, so the two sides can differ.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_PriceVolume_BuySelected_BackColor
       {
           get { return tradeStationBuyAndSellPriceVolumeBuySelectedBackColor; }
           set { tradeStationBuyAndSellPriceVolumeBuySelectedBackColor = value; }
       }

       public override System.Drawing.Color TradeStationBuyAndSell_PriceVolume_SellSelected_BackColor
       {
           get { return tradeStationBuyAndSellPriceVolumeSellSelectedBackColor; }
           set { tradeStationBuyAndSellPriceVolumeSellSelectedBackColor = value; }
       }

       /// <summary>
       /// Not-selected font colour. It is separate from the selected font colour above and from the
       /// not-selected hover font colour below.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_PriceVolume_NotSelectedFontColor
       {
           get { return tradeStationBuyAndSellPriceVolumeNotSelectedFontColor; }
           set { tradeStationBuyAndSellPriceVolumeNotSelectedFontColor = value; }
       }

       /// <summary>
       /// The backing field here is priceVolumeNotSelectedHoverFontColor. It is read and written like every other field in this
       /// class.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_PriceVolume_NotSelectedHoverd_FontColor
       {
           get { return priceVolumeNotSelectedHoverFontColor; }
           set { priceVolumeNotSelectedHoverFontColor = value; }
       }

       /// <summary>
       /// The hover back colour for not-selected cells is kept apart from the hover font colour
       /// above. Changing one leaves the other's field unchanged.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_PriceVolume_NotSelectedHoverd_BackColor
       {
           get { return tradeStationBuyAndSellPriceVolumeNotSelectedHoverdBackColor; }
           set { tradeStationBuyAndSellPriceVolumeNotSelectedHoverdBackColor = value; }
       }

       /// <summary>
       /// Buy hover while selected has its own back colour, distinct from both the plain Buy
       /// selected colour and the not-selected hover colour.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_PriceVolume_BuySelectedHoverd_BackColor
       {
           get { return tradeStationBuyAndSellPriceVolumeBuySelectedHoverdBackColor; }
           set { tradeStationBuyAndSellPriceVolumeBuySelectedHoverdBackColor = value; }
       }

       /// <summary>
       /// Sell counterpart of the selected hover back colour, with separate storage from the Buy
       /// version.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_PriceVolume_SellSelectedHoverd_BackColor
       {
           get { return tradeStationBuyAndSellPriceVolumeSellSelectedHoverdBackColor; }
           set { tradeStationBuyAndSellPriceVolumeSellSelectedHoverdBackColor = value; }
       }

       /// <summary>
       /// Back colours for Buy and Sell cells that are not selected. Together with the selected and
       /// hover properties above, they give each side its own colour in every state these
       /// properties cover.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_PriceVolume_BuyNotSelected_BackColor
       {
           get { return tradeStationBuyAndSellPriceVolumeBuyNotSelectedBackColor; }
           set { tradeStationBuyAndSellPriceVolumeBuyNotSelectedBackColor = value; }
       }

       public override System.Drawing.Color TradeStationBuyAndSell_PriceVolume_SellNotSelected_BackColor
       {
           get { return tradeStationBuyAndSellPriceVolumeSellNotSelectedBackColor; }
           set { tradeStationBuyAndSellPriceVolumeSellNotSelectedBackColor = value; }
       }

       /// <summary>
       /// The show and hide advanced-options images and their mouse-hover variants are four
       /// separate references. If the same Image object is assigned to two of them, both properties
       /// return that one shared instance.
       /// </summary>
       public override System.Drawing.Image TradeStationBuyAndSell_ShowAdvancedOptions
       {
           get { return tradeStationBuyAndSellShowAdvancedOptions; }
           set { tradeStationBuyAndSellShowAdvancedOptions = value; }
       }

       /// <summary>
       /// The hover image is never derived from the normal image. Each must be set on its own, and
       /// either may hold null if null was assigned.
       /// </summary>
       public override System.Drawing.Image TradeStationBuyAndSell_ShowAdvancedOptions_MouseHover
       {
           get { return tradeStationBuyAndSellShowAdvancedOptionsMouseHover; }
           set { tradeStationBuyAndSellShowAdvancedOptionsMouseHover = value; }
       }

       public override System.Drawing.Image TradeStationBuyAndSell_HideAdvancedOptions
       {
           get { return tradeStationBuyAndSellHideAdvancedOptions; }
           set { tradeStationBuyAndSellHideAdvancedOptions = value; }
       }

       public override System.Drawing.Image TradeStationBuyAndSell_HideAdvancedOptions_MouseHover
       {
           get { return tradeStationBuyAndSellHideAdvancedOptionsMouseHover; }
           set { tradeStationBuyAndSellHideAdvancedOptionsMouseHover = value; }
       }

       /// <summary>
       /// These show and hide fore colours are separate from the images above. Setting a colour
       /// never changes an image field, and setting an image never changes a colour.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_ShowAdvancedOptions_ForeColor
       {
           get { return tradeStationBuyAndSellShowAdvancedOptionsForeColor; }
           set { tradeStationBuyAndSellShowAdvancedOptionsForeColor = value; }
       }

       public override System.Drawing.Color TradeStationBuyAndSell_HideAdvancedOptions_ForeColor
       {
           get { return tradeStationBuyAndSellHideAdvancedOptionsForeColor; }
           set { tradeStationBuyAndSellHideAdvancedOptionsForeColor = value; }
       }

       /// <summary>
       /// Mouse-hover fore colour for the show text, stored apart from the normal show fore colour.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover
       {
           get { return tradeStationBuyAndSellShowAdvancedOptionsForeColorMouseHover; }
           set { tradeStationBuyAndSellShowAdvancedOptionsForeColorMouseHover = value; }
       }

       /// <summary>
       /// Mouse-hover fore colour for the hide text. It is independent of the show hover colour, so
       /// the two states can use different colours.
       /// </summary>
       public override System.Drawing.Color TradeStationBuyAndSell_HideAdvancedOptions_ForeColor_MouseHover
       {
           get { return tradeStationBuyAndSellHideAdvancedOptionsForeColorMouseHover; }
           set { tradeStationBuyAndSellHideAdvancedOptionsForeColorMouseHover = value; }
       }

       /// <summary>
       /// The Buy cancel button has its own back and hover back colours. Its fore colour comes from
       /// TradeStation_BuyAndSell_Buy_Buttons_ForeColor, which is read and written separately.
       /// </summary>
       public override System.Drawing.Color TradeStation_BuyAndSell_Buy_ButtonCancel_BackColor
       {
           get { return tradeStationBuyAndSellBuyButtonCancelBackColor; }
           set { tradeStationBuyAndSellBuyButtonCancelBackColor = value; }
       }

       public override System.Drawing.Color TradeStation_BuyAndSell_Buy_Buttons_ForeColor
       {
           get { return tradeStationBuyAndSellBuyButtonsForeColor; }
           set { tradeStationBuyAndSellBuyButtonsForeColor = value; }
       }

       /// <summary>
       /// Hover back colour for the Buy cancel button. The normal cancel back colour is not changed
       /// by this setter.
       /// </summary>
       public override System.Drawing.Color TradeStation_BuyAndSell_Buy_ButtonCancel_HoverBackColor
       {
           get { return tradeStationBuyAndSellBuyButtonCancelHoverBackColor; }
           set { tradeStationBuyAndSellBuyButtonCancelHoverBackColor = value; }
       }

       /// <summary>
       /// The Sell cancel back colours are stored apart from the Buy cancel colours, so the two
       /// sides can be styled differently.
       /// </summary>
       public override System.Drawing.Color TradeStation_BuyAndSell_Sell_ButtonCancel_BackColor
       {
           get { return tradeStationBuyAndSellSellButtonCancelBackColor; }
           set { tradeStationBuyAndSellSellButtonCancelBackColor = value; }
       }

       public override System.Drawing.Color TradeStation_BuyAndSell_Sell_ButtonCancel_HoverBackColor
       {
           get { return tradeStationBuyAndSellSellButtonCancelHoverBackColor; }
           set { tradeStationBuyAndSellSellButtonCancelHoverBackColor = value; }
       }

       /// <summary>
       /// Each of the five MyOrders status fore colours has its own field. Two statuses show the
       /// same colour only if they are assigned equal values.
       /// </summary>
       public override System.Drawing.Color TradeStation_MyOrders_Status_Expired_ForeColor
       {
           get { return tradeStationMyOrdersStatusExpiredForeColor; }
           set { tradeStationMyOrdersStatusExpiredForeColor = value; }
       }

       public override System.Drawing.Color TradeStation_MyOrders_Status_Cancelled_ForeColor
       {
           get { return tradeStationMyOrdersStatusCancelledForeColor; }
           set { tradeStationMyOrdersStatusCancelledForeColor = value; }
       }

       /// <summary>
       /// Filled status colour. It is set and returned without reference to any other status
       /// colour.
       /// </summary>
       public override System.Drawing.Color TradeStation_MyOrders_Status_Filled_ForeColor
       {
           get { return tradeStationMyOrdersStatusFilledForeColor; }
           set { tradeStationMyOrdersStatusFilledForeColor = value; }
       }

       public override System.Drawing.Color TradeStation_MyOrders_Status_Rejected_ForeColor
       {
           get { return tradeStationMyOrdersStatusRejectedForeColor; }
           set { tradeStationMyOrdersStatusRejectedForeColor = value; }
       }

       public override System.Drawing.Color TradeStation_MyOrders_Status_Received_ForeColor
       {
           get { return tradeStationMyOrdersStatusReceivedForeColor; }
           set { tradeStationMyOrdersStatusReceivedForeColor = value; }
       }

       /// <summary>
       /// Fore colour for account balance values. It is a single field, and nothing here chooses a
       /// colour from the sign or size of a value.
       /// </summary>
       public override System.Drawing.Color TradeStation_AccountBalance_Values_ForeColor
       {
           get { return tradeStationAccountBalanceValuesForeColor; }
           set { tradeStationAccountBalanceValuesForeColor = value; }
       }

       /// <summary>
       /// Logo back colour. It is stored and returned unchanged, like the other colours here.
       /// </summary>
       public override System.Drawing.Color TradeStation_Logo_BackColor
       {
           get { return tradeStationLogoBackColor;}
           set { tradeStationLogoBackColor = value;}
       }

       /// <summary>
       /// The Buy and Sell chart transaction images are separate references. The setter stores
       /// exactly the object passed in, so if a caller later draws on that bitmap, the change shows
       /// in what this property returns.
       /// </summary>
       public override System.Drawing.Image ChartTransaction_Buy
       {
           get { return chartTransactionBuy; }
           set { chartTransactionBuy = value; }
       }

       public override System.Drawing.Image ChartTransaction_Sell
       {
           get { return chartTransactionSell; }
           set { chartTransactionSell = value; }
       }

       /// <summary>
       /// The tooltip back, fore and border colours are three independent fields. Changing the back
       /// colour does not adjust the fore colour to keep the text readable.
       /// </summary>
       public override System.Drawing.Color ChartTransaction_ToolTip_BackColor
       {
           get { return chartTransactionToolTipBackColor; }
           set { chartTransactionToolTipBackColor = value; }
       }

       public override System.Drawing.Color ChartTransaction_ToolTip_ForeColor
       {
           get { return chartTransactionToolTipForeColor; }
           set { chartTransactionToolTipForeColor = value; }
       }

       public override System.Drawing.Color ChartTransaction_ToolTip_BorderColor
       {
           get { return chartTransactionToolTipBorderColor; }
           set { chartTransactionToolTipBorderColor = value; }
       }

       /// <summary>
       /// The alert line colour and the alert tooltip colours are separate fields, and none is
       /// computed from another. Matching the tooltip border to the line means assigning both.
       /// </summary>
       public override System.Drawing.Color AlertOnChart_LineColor
       {
           get { return alertOnChartLineColor; }
           set { alertOnChartLineColor = value; }
       }

       public override System.Drawing.Color AlertOnChart_ToolTip_ForeColor
       {
           get { return alertOnChartToolTipForeColor; }
           set { alertOnChartToolTipForeColor = value; }
       }

       public override System.Drawing.Color AlertOnChart_ToolTip_BackColor
       {
           get { return alertOnChartToolTipBackColor; }
           set { alertOnChartToolTipBackColor = value; }
       }

       public override System.Drawing.Color AlertOnChart_ToolTip_BorderColor
       {
           get { return alertOnChartToolTipBorderColor; }
           set { alertOnChartToolTipBorderColor = value; }
       }

       /// <summary>
       /// Smart orders on the chart use six independent colours: line, text fore and back, quantity
       /// fore and back, and border.
       /// </summary>
       public override System.Drawing.Color SmartOrdersOnChart_LineColor
       {
           get { return smartOrdersOnChartLineColor; }
           set { smartOrdersOnChartLineColor = value; }
       }

       public override System.Drawing.Color SmartOrdersOnChart_TextForeColor
       {
           get { return smartOrdersOnChartTextForeColor; }
           set { smartOrdersOnChartTextForeColor = value; }
       }

       public override System.Drawing.Color SmartOrdersOnChart_TextBackColor
       {
           get { return smartOrdersOnChartTextBackColor; }
           set { smartOrdersOnChartTextBackColor = value; }
       }

       /// <summary>
       /// The quantity colours are kept apart from the text colours above, so the quantity label
       /// can differ from the main text.
       /// </summary>
       public override System.Drawing.Color SmartOrdersOnChart_QuantityForeColor
       {
           get { return smartOrdersOnChartQuantityForeColor; }
           set { smartOrdersOnChartQuantityForeColor = value; }
       }

       public override System.Drawing.Color SmartOrdersOnChart_QuantityBackColor
       {
           get { return smartOrdersOnChartQuantityBackColor; }
           set { smartOrdersOnChartQuantityBackColor = value; }
       }

       public override System.Drawing.Color SmartOrdersOnChart_BorderColor
       {
           get { return smartOrdersOnChartBorderColor; }
           set { smartOrdersOnChartBorderColor = value; }
       }

       /// <summary>
       /// Each status bar image has its own field. Two reads return the same object until a setter
       /// replaces it.
       /// </summary>
       public override System.Drawing.Image StatusBar_Workspace
       {
           get { return statusBarWorkspace; }
           set { statusBarWorkspace = value; }
       }

       public override System.Drawing.Image StatusBar_Username
       {
           get { return statusBarUsername; }
           set { statusBarUsername = value; }
       }

       public override System.Drawing.Image StatusBar_ShoppingCart
       {
           get { return statusBarShoppingCart; }
           set { statusBarShoppingCart = value; }
       }

       public override System.Drawing.Image StatusBar_ProfileDetails
       {
           get { return statusBarProfileDetails; }
           set { statusBarProfileDetails = value; }
       }

       /// <summary>
       /// The profile-related status bar images are separate references, and assigning one leaves
       /// the others as they were.
       /// </summary>
       public override System.Drawing.Image StatusBar_MyProfile
       {
           get { return statusBarMyProfile; }
           set { statusBarMyProfile = value; }
       }

       public override System.Drawing.Image StatusBar_MyPoints
       {
           get { return statusBarMyPoints; }
           set { statusBarMyPoints = value; }
       }

       public override System.Drawing.Image StatusBar_FontSizes
       {
           get { return statusBarFontSizes; }
           set { statusBarFontSizes = value; }
       }

       /// <summary>
       /// The name is spelled Statusbar_Cloud, with a lower-case b, and any override or caller must
       /// use that exact spelling.
       /// </summary>
       public override System.Drawing.Image Statusbar_Cloud
       {
           get { return statusbarCloud; }
           set { statusbarCloud = value; }
       }


       /// <summary>
       /// Stored and returned as given, with no null check, so readers must handle a null image if
       /// one was assigned.
       /// </summary>
       public override System.Drawing.Image StatusBar_EnterActivationCode
       {
           get { return statusBarEnterActivationCode; }
           set { statusBarEnterActivationCode = value; }
       }
    
       /// <summary>
       /// This main menu image is a field of its own. It is separate from StatusBar_MyPoints even
       /// when both are set to the same picture.
       /// </summary>
       public override System.Drawing.Image MainMenu_MyPoints
       {
           get { return mainMenuMyPoints; }
           set { mainMenuMyPoints = value; }
       }

       /// <summary>
       /// LabelsForeColor and HeadersBackColor are general colours kept alongside the
       /// feature-specific ones, and neither is linked to any other field.
       /// </summary>
       public override System.Drawing.Color LabelsForeColor
       {
           get { return labelsForeColor; }
           set { labelsForeColor = value; }
       }

       public override System.Drawing.Color HeadersBackColor
       {
           get { return headersBackColor; }
           set { headersBackColor = value; }
       }

       /// <summary>
       /// The workspace view selector has six independent colours: normal, hover and selected, each
       /// with a back and a fore value.
       /// </summary>
       public override System.Drawing.Color ctrl_WorkSpaceViewSelector_BackColor
       {
           get { return ctrlWorkSpaceViewSelectorBackColor; }
           set { ctrlWorkSpaceViewSelectorBackColor = value; }
       }

       public override System.Drawing.Color ctrl_WorkSpaceViewSelector_ForeColor
       {
           get { return ctrlWorkSpaceViewSelectorForeColor; }
           set { ctrlWorkSpaceViewSelectorForeColor = value; }
       }

       public override System.Drawing.Color ctrl_WorkSpaceViewSelector_HoverBackColor
       {
           get { return ctrlWorkSpaceViewSelectorHoverBackColor; }
           set { ctrlWorkSpaceViewSelectorHoverBackColor = value; }
       }

       /// <summary>
       /// Hover fore colour. Assigning it does not change the normal or selected fore colours.
       /// </summary>
       public override System.Drawing.Color ctrl_WorkSpaceViewSelector_HoverForeColor
       {
           get { return ctrlWorkSpaceViewSelectorHoverForeColor; }
           set { ctrlWorkSpaceViewSelectorHoverForeColor = value; }
       }

       /// <summary>
       /// Selected back colour, stored apart from the hover back colour, so a selected item can
       /// look different from a hovered one.
       /// </summary>
       public override System.Drawing.Color ctrl_WorkSpaceViewSelector_SelectedBackColor
       {
           get { return ctrlWorkSpaceViewSelectorSelectedBackColor; }
           set { ctrlWorkSpaceViewSelectorSelectedBackColor = value; }
       }

       public override System.Drawing.Color ctrl_WorkSpaceViewSelector_SelectedForeColor
       {
           get { return ctrlWorkSpaceViewSelectorSelectedForeColor; }
           set { ctrlWorkSpaceViewSelectorSelectedForeColor = value; }
       }

       /// <summary>
       /// The backing field here is cloudWorkSpaceGrpAllSharedWithMeBackColor. The three Grp All back colours, Shared with me, My share
       /// and Private, should stay distinct so the groups can be told apart.
       /// </summary>
       public override System.Drawing.Color ctrl_CloudWorkSpace_PreviewWorkSpace_GrpAll_SharedWithMe_BackColor
       {
           get { return cloudWorkSpaceGrpAllSharedWithMeBackColor; }
           set { cloudWorkSpaceGrpAllSharedWithMeBackColor = value; }
       }

       /// <summary>
       /// Kept in its own field, apart from the Shared with me colour above. This setter writes
       /// only the My share value.
       /// </summary>
       public override System.Drawing.Color ctrl_CloudWorkSpace_PreviewWorkSpace_GrpAll_MyShare_BackColor
       {
           get { return ctrlCloudWorkSpacePreviewWorkSpaceGrpAllMyShareBackColor; }
           set { ctrlCloudWorkSpacePreviewWorkSpaceGrpAllMyShareBackColor = value; }
       }

       /// <summary>
       /// The Private group back colour is written only here. Neither of the other two group
       /// colours changes when it is set.
       /// </summary>
       public override System.Drawing.Color ctrl_CloudWorkSpace_PreviewWorkSpace_GrpAll_Private_BackColor
       {
           get { return ctrlCloudWorkSpacePreviewWorkSpaceGrpAllPrivateBackColor; }
           set { ctrlCloudWorkSpacePreviewWorkSpaceGrpAllPrivateBackColor = value; }
       }

       /// <summary>
       /// The details panel back colour is independent of the three group colours above.
       /// </summary>
       public override System.Drawing.Color ctrl_CloudWorkSpace_PreviewWorkSpace_PnlDetails_BackColor
       {
           get { return ctrlCloudWorkSpacePreviewWorkSpacePnlDetailsBackColor; }
           set { ctrlCloudWorkSpacePreviewWorkSpacePnlDetailsBackColor = value; }
       }

       /// <summary>
       /// The cloud workspace images are separate references. Reading one twice yields the same
       /// instance, and replacing one leaves the old object to whoever still holds it.
       /// </summary>
       public override System.Drawing.Image CloudWorkSpaces_Open
       {
           get { return cloudWorkSpacesOpen; }
           set { cloudWorkSpacesOpen = value; }
       }

       public override System.Drawing.Image CloudWorkSpaces_CloudUpload
       {
           get { return cloudWorkSpacesCloudUpload; }
           set { cloudWorkSpacesCloudUpload = value; }
       }

       public override System.Drawing.Image CloudWorkSpaces_CloudDownload
       {
           get { return cloudWorkSpacesCloudDownload; }
           set { cloudWorkSpacesCloudDownload = value; }
       }

       public override System.Drawing.Image CloudWorkSpaces_CloudSmall
       {
           get { return cloudWorkSpacesCloudSmall; }
           set { cloudWorkSpacesCloudSmall = value; }
       }

       /// <summary>
       /// The small and large cloud images are two fields. Neither is produced by resizing the
       /// other in these accessors.
       /// </summary>
       public override System.Drawing.Image CloudWorkSpaces_CloudLarge
       {
           get { return cloudWorkSpacesCloudLarge; }
           set { cloudWorkSpacesCloudLarge = value; }
       }

       public override System.Drawing.Image CloudWorkSpaces_Share
       {
           get { return cloudWorkSpacesShare; }
           set { cloudWorkSpacesShare = value; }
       }

       public override System.Drawing.Image CloudWorkSpaces_SharedList
       {
           get { return cloudWorkSpacesSharedList; }
           set { cloudWorkSpacesSharedList = value; }
       }

       public override System.Drawing.Image CloudWorkSpaces_PersonalInfo
       {
           get { return cloudWorkSpacesPersonalInfo; }
           set { cloudWorkSpacesPersonalInfo = value; }
       }

       public override System.Drawing.Image CloudWorkSpaces_Sorting
       {
           get { return cloudWorkSpacesSorting; }
           set { cloudWorkSpacesSorting = value; }
       }

       public override System.Drawing.Image CloudWorkSpaces_PersonalWorkSpaces
       {
           get { return cloudWorkSpacesPersonalWorkSpaces; }
           set { cloudWorkSpacesPersonalWorkSpaces = value; }
       }

       public override System.Drawing.Image CloudWorkSpaces_SharedWorkSpaces
       {
           get { return cloudWorkSpacesSharedWorkSpaces; }
           set { cloudWorkSpacesSharedWorkSpaces = value; }
       }

       /// <summary>
       /// The getter returns whatever was last assigned, null included, without putting a default
       /// image in its place.
       /// </summary>
       public override System.Drawing.Image CloudWorkSpaces_EmptyWorkSpacesImage
       {
           get { return cloudWorkSpacesEmptyWorkSpacesImage; }
           set { cloudWorkSpacesEmptyWorkSpacesImage = value; }
       }

       /// <summary>
       /// The opened and not-opened images are stored apart, so each state shows only the image
       /// assigned to its own property.
       /// </summary>
       public override System.Drawing.Image CloudWorkSpaces_Opened
       {
           get { return cloudWorkSpacesOpened; }
           set { cloudWorkSpacesOpened = value; }
       }

       public override System.Drawing.Image CloudWorkSpaces_NotOpened
       {
           get { return cloudWorkSpacesNotOpened; }
           set { cloudWorkSpacesNotOpened = value; }
       }

        /// <summary>
        /// One stored Image is returned on every read. If that reference is given to several
        /// thumbnails, they all share it, and disposing it for one affects the rest.
        /// </summary>
        public override System.Drawing.Image CloudWorkSpaces_DefaultThumbnail 
        {
            get {return cloudWorkSpacesDefaultThumbnail;}
            set {cloudWorkSpacesDefaultThumbnail=value;}
        }

       /// <summary>
       /// The seven author tooltip icons are separate fields. Setting one icon never changes
       /// another.
       /// </summary>
       public override System.Drawing.Image AuthorToolTip_Mobile_Icon
       {
           get { return authorToolTipMobileIcon; }
           set { authorToolTipMobileIcon = value; }
       }

       public override System.Drawing.Image AuthorToolTip_Email_Icon
       {
           get { return authorToolTipEmailIcon; }
           set { authorToolTipEmailIcon = value; }
       }

       public override System.Drawing.Image AuthorToolTip_Website_Icon
       {
           get { return authorToolTipWebsiteIcon; }
           set { authorToolTipWebsiteIcon = value; }
       }

       public override System.Drawing.Image AuthorToolTip_Twitter_Icon
       {
           get { return authorToolTipTwitterIcon; }
           set { authorToolTipTwitterIcon = value; }
       }

       public override System.Drawing.Image AuthorToolTip_Facebook_Icon
       {
           get { return authorToolTipFacebookIcon; }
           set { authorToolTipFacebookIcon = value; }
       }

       public override System.Drawing.Image AuthorToolTip_Youtube_Icon
       {
           get { return authorToolTipYoutubeIcon; }
           set { authorToolTipYoutubeIcon = value; }
       }

       public override System.Drawing.Image AuthorToolTip_Snapchat_Icon
       {
           get { return authorToolTipSnapchatIcon; }
           set { authorToolTipSnapchatIcon = value; }
       }

       /// <summary>
       /// The four volume profile images are separate references, each returned exactly as last
       /// assigned.
       /// </summary>
       public override System.Drawing.Image VolumeProfile
       {
           get { return volumeProfile; }
           set { volumeProfile = value; }
       }

       public override System.Drawing.Image VolumeProfile_FixedRange
       {
           get { return volumeProfileFixedRange; }
           set { volumeProfileFixedRange = value; }
       }

       public override System.Drawing.Image VolumeProfile_VisibleRange
       {
           get { return volumeProfileVisibleRange; }
           set { volumeProfileVisibleRange = value; }
       }

       public override System.Drawing.Image VolumeProfile_IntradaySession
       {
           get { return volumeProfileIntradaySession; }
           set { volumeProfileIntradaySession = value; }
       }

       /// <summary>
       /// The workspace icon is stored on its own, apart from the cloud workspace images above.
       /// </summary>
       public override System.Drawing.Image WorkspaceIcon
       {
           get { return workspaceIcon; }
           set { workspaceIcon = value; }
       }

        /// <summary>
        /// SmartOrder_12, SmartOrder_16 and SmartOrder_24 are three separate Image references.
        /// Nothing in these accessors scales one size into another, so each returns only what was
        /// assigned to its own field.
        /// </summary>
        public override System.Drawing.Image SmartOrder_12
        {
            get
            {
                return smartOrder12;
            }

            set
            {
                // Stores the reference as passed. The image held before is not disposed.
                smartOrder12 = value;
            }
        }

        /// <summary>
        /// The 16 size is read and written independently of the 12 and 24 sizes.
        /// </summary>
        public override System.Drawing.Image SmartOrder_16
        {
            get
            {
                return smartOrder16;
            }

            set
            {
                smartOrder16 = value;
            }
        }

        
        /// <summary>
        /// The 24 size follows the same pattern, with its own backing field.
        /// </summary>
        public override System.Drawing.Image SmartOrder_24
        {
            get
            {
                return smartOrder24;
            }

            set
            {
                // Assignment replaces only this field. The smaller sizes keep their current
                // images.
                smartOrder24 = value;
            }
        }
    }
}
