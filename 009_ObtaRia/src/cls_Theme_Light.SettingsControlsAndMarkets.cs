using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Light: cls_Theme
    {
        /// <summary>
        /// The color of the color picker control's purple (light 1)
        /// </summary>
        public override Color ColorPickerControl_Purple1Light1
        {
            // Color is a value type, so each read returns a copy; changing a copy never alters the
            // theme.
            get
            {
                return this.colorPickerControlPurple1Light1;
            }
            // The setter keeps any Color, including Color.Empty and partly transparent values,
            // with no range check and no change event. Controls see the new value only when they
            // next read it.
            set
            {
                this.colorPickerControlPurple1Light1 = value;
            }
        }

        /// <summary>
        /// The color of the color picker control's purple (light 2)
        /// </summary>
        public override Color ColorPickerControl_Purple1Light2
        {
            get
            {
                return this.colorPickerControlPurple1Light2;
            }
            set
            {
                this.colorPickerControlPurple1Light2 = value;
            }
        }

        /// <summary>
        /// The color of the color picker control's purple (light 3)
        /// </summary>
        public override Color ColorPickerControl_Purple1Light3
        {
            get
            {
                return this.colorPickerControlPurple1Light3;
            }
            set
            {
                this.colorPickerControlPurple1Light3 = value;
            }
        }

        /// <summary>
        /// The color of the color picker control's purple (light 4)
        /// </summary>
        public override Color ColorPickerControl_Purple1Light4
        {
            get
            {
                return this.colorPickerControlPurple1Light4;
            }
            set
            {
                this.colorPickerControlPurple1Light4 = value;
            }
        }

        /// <summary>
        /// The color of the color picker control's purple (dark 1)
        /// </summary>
        public override Color ColorPickerControl_Purple1Dark1
        {
            get
            {
                return this.colorPickerControlPurple1Dark1;
            }
            set
            {
                this.colorPickerControlPurple1Dark1 = value;
            }
        }

        /// <summary>
        /// The color of the color picker control's purple (dark 2)
        /// </summary>
        public override Color ColorPickerControl_Purple1Dark2
        {
            get
            {
                return this.colorPickerControlPurple1Dark2;
            }
            set
            {
                this.colorPickerControlPurple1Dark2 = value;
            }
        }

        /// <summary>
        /// The color of the color picker control's purple 2 (light 1)
        /// </summary>
        public override Color ColorPickerControl_Purple2Light1
        {
            get
            {
                return this.colorPickerControlPurple2Light1;
            }
            set
            {
                this.colorPickerControlPurple2Light1 = value;
            }
        }

        /// <summary>
        /// The color of the color picker control's purple 2 (light 2)
        /// </summary>
        public override Color ColorPickerControl_Purple2Light2
        {
            get
            {
                return this.colorPickerControlPurple2Light2;
            }
            set
            {
                this.colorPickerControlPurple2Light2 = value;
            }
        }

        /// <summary>
        /// The color of the color picker control's purple 2 (light 3)
        /// </summary>
        public override Color ColorPickerControl_Purple2Light3
        {
            get
            {
                return this.colorPickerControlPurple2Light3;
            }
            set
            {
                this.colorPickerControlPurple2Light3 = value;
            }
        }

        /// <summary>
        /// The color of the color picker control's purple 2 (light 4)
        /// </summary>
        public override Color ColorPickerControl_Purple2Light4
        {
            get
            {
                return this.colorPickerControlPurple2Light4;
            }
            set
            {
                this.colorPickerControlPurple2Light4 = value;
            }
        }

        /// <summary>
        /// The color of the color picker control's purple 2 (dark 1)
        /// </summary>
        public override Color ColorPickerControl_Purple2Dark1
        {
            get
            {
                return this.colorPickerControlPurple2Dark1;
            }
            set
            {
                this.colorPickerControlPurple2Dark1 = value;
            }
        }

        /// <summary>
        /// The color of the color picker control's purple 2 (dark 2)
        /// </summary>
        public override Color ColorPickerControl_Purple2Dark2
        {
            get
            {
                return this.colorPickerControlPurple2Dark2;
            }
            set
            {
                this.colorPickerControlPurple2Dark2 = value;
            }
        }

        /// <summary>
        /// The color of the color picker control's light pink (light 1)
        /// </summary>
        public override Color ColorPickerControl_LightPink1
        {
            get
            {
                return this.colorPickerControlLightPink1;
            }
            set
            {
                this.colorPickerControlLightPink1 = value;
            }
        }

        /// <summary>
        /// The color of the color picker control's light pink (light 2)
        /// </summary>
        public override Color ColorPickerControl_LightPink2
        {
            get
            {
                return this.colorPickerControlLightPink2;
            }
            set
            {
                this.colorPickerControlLightPink2 = value;
            }
        }

        /// <summary>
        /// The color of the color picker control's light pink (light 3)
        /// </summary>
        public override Color ColorPickerControl_LightPink3
        {
            get
            {
                return this.colorPickerControlLightPink3;
            }
            set
            {
                this.colorPickerControlLightPink3 = value;
            }
        }

        /// <summary>
        /// The color of the color picker control's light pink (light 4)
        /// </summary>
        public override Color ColorPickerControl_LightPink4
        {
            get
            {
                return this.colorPickerControlLightPink4;
            }
            set
            {
                this.colorPickerControlLightPink4 = value;
            }
        }

        /// <summary>
        /// The color of the color picker control's dark pink (dark 1)
        /// </summary>
        public override Color ColorPickerControl_DarkPink1
        {
            get
            {
                return this.colorPickerControlDarkPink1;
            }
            set
            {
                this.colorPickerControlDarkPink1 = value;
            }
        }

        /// <summary>
        /// The color of the color picker control's dark pink (dark 2)
        /// </summary>
        public override Color ColorPickerControl_DarkPink2
        {
            get
            {
                return this.colorPickerControlDarkPink2;
            }
            set
            {
                this.colorPickerControlDarkPink2 = value;
            }
        }

        /// <summary>
        /// The color of the preview color of the color picker control
        /// </summary>
        public override Color PreviewColorSettingsControl_Color
        {
            get
            {
                return this.previewColorSettingsControlColor;
            }
            set
            {
                this.previewColorSettingsControlColor = value;
            }
        }

        /// <summary>
        /// The color of the border color of the preview color of the color picker control
        /// </summary>
        public override Color PreviewColorSettingsControl_BorderColor
        {
            get
            {
                return this.previewColorSettingsControlBorderColor;
            }
            set
            {
                this.previewColorSettingsControlBorderColor = value;
            }
        }

        /// <summary>
        /// The color of the first color of the transparency rectangles in the color settings control
        /// </summary>
        public override Color ColorSettingsControl_TransperancyRectangles_Color1
        {
            // The two transparency rectangle colors are kept as separate values; nothing here
            // keeps them different from each other.
            get
            {
                return this.colorSettingsControlTransperancyRectanglesColor1;
            }
            set
            {
                this.colorSettingsControlTransperancyRectanglesColor1 = value;
            }
        }

        /// <summary>
        /// The color of the second color of the transparency rectangles in the color settings control
        /// </summary>
        public override Color ColorSettingsControl_TransperancyRectangles_Color2
        {
            get
            {
                return this.colorSettingsControlTransperancyRectanglesColor2;
            }
            set
            {
                this.colorSettingsControlTransperancyRectanglesColor2 = value;
            }
        }

        /// <summary>
        /// The color of the tooltip text in the Style settings control
        /// </summary>
        public override Color StyleSettingsToolTip_Color
        {
            get
            {
                return this.styleSettingsToolTipColor;
            }
            set
            {
                this.styleSettingsToolTipColor = value;
            }
        }

        /// <summary>
        /// The background color of the tooltip text in the Style settings control
        /// </summary>
        public override Color StyleSettingsToolTip_BackColor
        {
            get
            {
                return this.styleSettingsToolTipBackColor;
            }
            set
            {
                this.styleSettingsToolTipBackColor = value;
            }
        }

        /// <summary>
        /// The color of the horizontal line in the Style settings control
        /// </summary>
        public override Color StyleSettingsToolTip_HorizontalLine_Color
        {
            get
            {
                return this.styleSettingsToolTipHorizontalLineColor;
            }
            set
            {
                this.styleSettingsToolTipHorizontalLineColor = value;
            }
        }

        /// <summary>
        /// The color of the foreground for the checkboxes in the Transparent settings control
        /// </summary>
        public override Color TransparentSettingsControl_CheckBox_ForeColor
        {
            get
            {
                return this.transparentSettingsControlCheckBoxForeColor;
            }
            set
            {
                this.transparentSettingsControlCheckBoxForeColor = value;
            }
        }

        /// <summary>
        /// The color of the foreground for the checkboxes in the FillBackground settings control
        /// </summary>
        public override Color FillBackgroundSettingsControl_CheckBox_ForeColor
        {
            get
            {
                return this.fillBackgroundSettingsControlCheckBoxForeColor;
            }
            set
            {
                this.fillBackgroundSettingsControlCheckBoxForeColor = value;
            }
        }

        /// <summary>
        /// The color of the foreground for the checkboxes in the Line settings control
        /// </summary>
        public override Color LineSettingsControl_CheckBox_ForeColor
        {
            get
            {
                return this.lineSettingsControlCheckBoxForeColor;
            }
            set
            {
                this.lineSettingsControlCheckBoxForeColor = value;
            }
        }

        /// <summary>
        /// The color of the foreground for the checkboxes in the Booleans settings control
        /// </summary>
        public override Color BooleansSettingsControl_CheckBox_ForeColor
        {
            get
            {
                return this.booleansSettingsControlCheckBoxForeColor;
            }
            set
            {
                this.booleansSettingsControlCheckBoxForeColor = value;
            }
        }

        /// <summary>
        /// The color of the general text in the General settings control
        /// </summary>
        public override Color GeneralSettingsControl_Label_ForeColor
        {
            get
            {
                return this.generalSettingsControlLabelForeColor;
            }
            set
            {
                this.generalSettingsControlLabelForeColor = value;
            }
        }

        /// <summary>
        /// The color of the text labels in the multi splits settings control
        /// </summary>
        public override Color MultiSplitsSettingsControl_Label_ForeColor
        {
            get
            {
                return this.multiSplitsSettingsControlLabelForeColor;
            }
            set
            {
                this.multiSplitsSettingsControlLabelForeColor = value;
            }
        }

        /// <summary>
        /// The color of the horizontal line in the multi splits settings control
        /// </summary>
        public override Color MultiSplitsSettingsControl_HorizontalLine_Color
        {
            get
            {
                return this.multiSplitsSettingsControlHorizontalLineColor;
            }
            set
            {
                this.multiSplitsSettingsControlHorizontalLineColor = value;
            }
        }

        /// <summary>
        /// The color of the text in the text settings control
        /// </summary>
        public override Color TextSettingsControl_Label_ForeColor
        {
            get
            {
                return this.textSettingsControlLabelForeColor;
            }
            set
            {
                this.textSettingsControlLabelForeColor = value;
            }
        }

        /// <summary>
        /// The color of the text in the text alignment settings control
        /// </summary>
        public override Color TextAlignementSettingsControl_Label_ForeColor
        {
            get
            {
                return this.textAlignementSettingsControlLabelForeColor;
            }
            set
            {
                this.textAlignementSettingsControlLabelForeColor = value;
            }
        }

        /// <summary>
        /// The color of the value of the in-range button in the min/max bar settings control
        /// </summary>
        public override Color MinMaxBarSettingsControl_InRangeBackColor
        {
            get
            {
                return this.minMaxBarSettingsControlInRangeBackColor;
            }
            set
            {
                this.minMaxBarSettingsControlInRangeBackColor = value;
            }
        }

        /// <summary>
        /// The color of the value of the out-range button in the min/max bar settings control
        /// </summary>
        public override Color MinMaxBarSettingsControl_OutRangeBackColor
        {
            get
            {
                return this.minMaxBarSettingsControlOutRangeBackColor;
            }
            set
            {
                this.minMaxBarSettingsControlOutRangeBackColor = value;
            }
        }

        /// <summary>
        /// The color of the background of the flat dialog header
        /// </summary>
        public override Color FlatDialog_HeaderBackColor
        {
            // Every property in this class is a plain read and write of its own field, so the last
            // value set wins and nothing is derived from another property.
            get
            {
                return this.flatDialogHeaderBackColor;
            }
            set
            {
                this.flatDialogHeaderBackColor = value;
            }
        }

        /// <summary>
        /// The icon the premium feature control
        /// </summary>
        public override Image PremiumFeature_Icon
        {
            // Null is stored as given and returned as is, so readers must handle a missing icon.
            get
            {
                return this.premiumFeatureIcon;
            }
            // Image is a reference type, so the getter hands back the very instance that was set;
            // disposing it through one caller affects every control that reads this property.
            set
            {
                this.premiumFeatureIcon = value;
            }
        }

        /// <summary>
        /// The Lock icon of the premium feature control
        /// </summary>
        public override Image LockIcon_Small
        {
            get
            {
                return this.lockIconSmall;
            }
            // The setter accepts null and raises no event, so controls that already drew the old
            // icon keep it until they read this property again.
            set
            {
                this.lockIconSmall = value;
            }
        }

        /// <summary>
        /// The Lock icon of the premium feature control
        /// </summary>
        public override Image LockIcon_Large
        {
            // The large lock icon is stored apart from the small one; setting one never changes
            // the other.
            get
            {
                return this.lockIconLarge;
            }
            set
            {
                this.lockIconLarge = value;
            }
        }

        /// <summary>
        /// The Back color of the Subscribe button when idle
        /// </summary>
        public override Color SubscribeButton_IdleBackColor
        {
            // The idle and hover back colors are independent; setting one leaves the other as it
            // was.
            get
            {
                return this.subscribeButtonIdleBackColor;
            }
            set
            {
                this.subscribeButtonIdleBackColor = value;
            }
        }

        /// <summary>
        /// The Back color of the Subscribe button when hover
        /// </summary>
        public override Color SubscribeButton_HoverBackColor
        {
            get
            {
                return this.subscribeButtonHoverBackColor;
            }
            set
            {
                this.subscribeButtonHoverBackColor = value;
            }
        }

        /// <summary>
        /// The ForeColor of the Subscribe button
        /// </summary>
        public override Color SubscribeButton_ForeColor
        {
            get
            {
                return this.subscribeButtonForeColor;
            }
            set
            {
                this.subscribeButtonForeColor = value;
            }
        }

        /// <summary>
        /// The ForeColor of the title in the UnAuthorized Feature note control
        /// </summary>
        public override Color UnAuthorizedFeatureTitle_ForeColor
        {
            get
            {
                return this.unAuthorizedFeatureTitleForeColor;
            }
            set
            {
                this.unAuthorizedFeatureTitleForeColor = value;
            }
        }

        /// <summary>
        /// The ForeColor of the ticker chart note in the UnAuthorized Feature note control
        /// </summary>
        public override Color UnAuthorizedFeatureTickerChartNote_ForeColor
        {
            get
            {
                return this.unAuthorizedFeatureTickerChartNoteForeColor;
            }
            set
            {
                this.unAuthorizedFeatureTickerChartNoteForeColor = value;
            }
        }

        /// <summary>
        /// The image for the Delayed Annotation in the annotation/category selection dialog (Regional and International markets tab)
        /// </summary>
        public override Image Delayed_Annotation
        {
            // Like the other Image properties, this holds a shared reference and accepts null
            // without a check.
            get
            {
                return this.delayedAnnotation;
            }
            set
            {
                this.delayedAnnotation = value;
            }
        }

        /// <summary>
        /// The ForeColor of the title for the Delayed Annotation in the annotation/category selection dialog (Regional and International markets tab)
        /// </summary>
        public override Color Delayed_Annotation_Title_ForeColor
        {
            get
            {
                return this.delayedAnnotationTitleForeColor;
            }
            set
            {
                this.delayedAnnotationTitleForeColor = value;
            }
        }

        /// <summary>
        /// The BackColor of the Regional and International markets tab in the annotation/category selection dialog
        /// </summary>
        public override Color RegionalAndInternationalMarkets_BackColor
        {
            get
            {
                return this.regionalAndInternationalMarketsBackColor;
            }
            set
            {
                this.regionalAndInternationalMarketsBackColor = value;
            }
        }

        /// <summary>
        /// The BackColor of the market info in the Regional and International markets tab in the annotation/category selection dialog
        /// </summary>
        public override Color RegionalAndInternationalMarkets_MarketInfoBackColor
        {
            get
            {
                return this.regionalAndInternationalMarketsMarketInfoBackColor;
            }
            set
            {
                this.regionalAndInternationalMarketsMarketInfoBackColor = value;
            }
        }

        /// <summary>
        /// The Forecolor of the unfollow market control (idle state)
        /// </summary>
        public override Color UnfollowMarket_Idle_ForeColor
        {
            // Idle and hover colors of the unfollow control are stored separately and never
            // derived from each other, so a change in one state must be made in each property that
            // should follow it.
            get
            {
                return this.unfollowMarketIdleForeColor;
            }
            set
            {
                this.unfollowMarketIdleForeColor = value;
            }
        }

        /// <summary>
        /// The Forecolor of the unfollow market control (hover state)
        /// </summary>
        public override Color UnfollowMarket_Hover_ForeColor
        {
            get
            {
                return this.unfollowMarketHoverForeColor;
            }
            set
            {
                this.unfollowMarketHoverForeColor = value;
            }
        }

        /// <summary>
        /// The BackColor of the unfollow market control (hover state)
        /// </summary>
        public override Color UnfollowMarket_Hover_BackColor
        {
            get
            {
                return this.unfollowMarketHoverBackColor;
            }
            set
            {
                this.unfollowMarketHoverBackColor = value;
            }
        }

        /// <summary>
        /// The BorderColor of the unfollow market control (idle state)
        /// </summary>
        public override Color UnfollowMarket_Idle_BorderColor
        {
            get
            {
                return this.unfollowMarketIdleBorderColor;
            }
            set
            {
                this.unfollowMarketIdleBorderColor = value;
            }
        }

        /// <summary>
        /// The BorderColor of the unfollow market control (hover state)
        /// </summary>
        public override Color UnfollowMarket_Hover_BorderColor
        {
            get
            {
                return this.unfollowMarketHoverBorderColor;
            }
            set
            {
                this.unfollowMarketHoverBorderColor = value;
            }
        }

        /// <summary>
        /// The Forecolor of the follow market control (idle state)
        /// </summary>
        public override Color FollowMarket_Idle_ForeColor
        {
            // The follow control has its own set of idle and hover colors, apart from the unfollow
            // control's set.
            get
            {
                return this.followMarketIdleForeColor;
            }
            set
            {
                this.followMarketIdleForeColor = value;
            }
        }

        /// <summary>
        /// The Forecolor of the follow market control (hover state)
        /// </summary>
        public override Color FollowMarket_Hover_ForeColor
        {
            get
            {
                return this.followMarketHoverForeColor;
            }
            set
            {
                this.followMarketHoverForeColor = value;
            }
        }

        /// <summary>
        /// The BackColor of the follow market control (hover state)
        /// </summary>
        public override Color FollowMarket_Hover_BackColor
        {
            get
            {
                return this.followMarketHoverBackColor;
            }
            set
            {
                this.followMarketHoverBackColor = value;
            }
        }

        /// <summary>
        /// The BorderColor of the follow market control (idle state)
        /// </summary>
        public override Color FollowMarket_Idle_BorderColor
        {
            get
            {
                return this.followMarketIdleBorderColor;
            }
            set
            {
                this.followMarketIdleBorderColor = value;
            }
        }

        /// <summary>
        /// The BorderColor of the follow market control (hover state)
        /// </summary>
        public override Color FollowMarket_Hover_BorderColor
        {
            get
            {
                return this.followMarketHoverBorderColor;
            }
            set
            {
                this.followMarketHoverBorderColor = value;
            }
        }

        /// <summary>
        /// The ForeColor of the market type (info) in the Regional And International Market control
        /// </summary>
        public override Color MarketDataType_ForeColor
        {
            get
            {
                return this.marketDataTypeForeColor;
            }
            set
            {
                this.marketDataTypeForeColor = value;
            }
        }

        /// <summary>
        /// The BackColor of the Company control when hovered
        /// </summary>
        public override Color Company_HoverColor
        {
            get
            {
                return this.companyHoverColor;
            }
            set
            {
                this.companyHoverColor = value;
            }
        }

        /// <summary>
        /// The BackColor of the Company control when selected
        /// </summary>
        public override Color Company_SelectedColor
        {
            get
            {
                return this.companySelectedColor;
            }
            set
            {
                this.companySelectedColor = value;
            }
        }

        /// <summary>
        /// The idle BackColor of the category in the ulv
        /// </summary>
        public override Color Category_IdleBackColor
        {
            get
            {
                return this.categoryIdleBackColor;
            }
            set
            {
                this.categoryIdleBackColor = value;
            }
        }

        /// <summary>
        /// The hover BackColor of the category in the ulv
        /// </summary>
        public override Color Category_HoverBackColor
        {
            get
            {
                return this.categoryHoverBackColor;
            }
            set
            {
                this.categoryHoverBackColor = value;
            }
        }

        /// <summary>
        /// The BackColor of the category in the ulv (NOT disabled)
        /// </summary>
        public override Color Category_SelectionBackColor
        {
            // The selection back color is kept apart from the disabled selection back color, which
            // has its own property.
            get
            {
                return this.categorySelectionBackColor;
            }
            set
            {
                this.categorySelectionBackColor = value;
            }
        }

        /// <summary>
        /// The BackColor of the category in the ulv (disabled)
        /// </summary>
        public override Color Category_DisabledSelectionBackColor
        {
            // Only the disabled selection has both its own back color and its own fore color here;
            // no separate fore color for the non-disabled selection is held in this class.
            get
            {
                return this.categoryDisabledSelectionBackColor;
            }
            set
            {
                this.categoryDisabledSelectionBackColor = value;
            }
        }

        /// <summary>
        /// The ForeColor of the category in the ulv (disabled)
        /// </summary>
        public override Color Category_DisabledSelectionForeColor
        {
            get
            {
                return this.categoryDisabledSelectionForeColor;
            }
            set
            {
                this.categoryDisabledSelectionForeColor = value;
            }
        }

        /// <summary>
        /// The ForeColor of the category in the ulv (idle)
        /// </summary>
        public override Color Category_IdleForeColor
        {
            get
            {
                return this.categoryIdleForeColor;
            }
            set
            {
                this.categoryIdleForeColor = value;
            }
        }

        /// <summary>
        /// The ForeColor of the category in the ulv (hover)
        /// </summary>
        public override Color Category_HoverForeColor
        {
            get
            {
                return this.categoryHoverForeColor;
            }
            set
            {
                this.categoryHoverForeColor = value;
            }
        }
    }
}
