/*
 * Holds the fixed names and texts that the chart signature dialog uses for its controls, font and
 * formats, as string constants. Values without spaces, such as borderCheckBox, are control names
 * that the dialog matches. Values with spaces, such as Location In Chart, are texts shown to the
 * user. No member holds state or logic, so the order of use does not matter.
 */
namespace TickerChartLive.Views.Dailogs.Chart
{
    /// <summary>
    /// The names and texts of the chart signature dialog's controls.
    /// </summary>
    public static class Name_Strs
    {
        public const string BLANK = "";
        public const string ChartDrag_Main = "Main";
        public const string ChartSignature_fontSizeThickness = "fontSizeThickness";
        /// <summary>
        /// A font family name, passed as a plain string wherever the dialog builds its default
        /// font.
        /// </summary>
        public const string Fonts_Arial = "Arial";
        /// <summary>
        /// yy is a .NET custom date format specifier that shows the last two digits of the year.
        /// </summary>
        public const string Format_YY = "yy";
        public const string Gradient_ChartSignatureDialog = "ChartSignatureDialog";
        public const string Images_borderCheckBox = "borderCheckBox";
        public const string Images_borderColorPanel = "borderColorPanel";
        public const string Images_lbl = "lbl";
        /// <summary>
        /// The prefix of each member name, such as Images_ or StockChart_, only groups the members.
        /// The dialog uses the value, not the name.
        /// </summary>
        public const string Option_win_LocInChart = "Location In Chart";
        public const string Signature_Result = "Signature Result";
        public const string StocChart_textDirCombo = "textDirCombo";
        /// <summary>
        /// The three Trans_ entries are button names. Their values keep only the part of the name
        /// after the last underscore.
        /// </summary>
        public const string StockChart_Trans_BoldTextButton = "BoldTextButton";
        public const string StockChart_Trans_ChooseFontButton = "ChooseFontButton";
        public const string StockChart_Trans_ItalicTextButton = "ItalicTextButton";
        public const string StockChart_aboveMarketGroupBox = "aboveMarketGroupBox";
        public const string StockChart_backGroundCheckBox = "backGroundCheckBox";
        public const string StockChart_backGroundTransparencyTrackbar = "backGroundTransparencyTrackbar";
        public const string StockChart_bkColorPanel = "bkColorPanel";
        public const string StockChart_bmpCenterPriceMarket = "bmpCenterPriceMarket";
        public const string StockChart_bmpShot = "bmpShot";
        public const string StockChart_btnCancelChartSignGeneral = "btnCancelChartSignGeneral";
        public const string StockChart_btnSaveChartSignGeneral = "btnSaveChartSignGeneral";
        public const string StockChart_finalChartShotGroupBox = "finalChartShotGroupBox";
        public const string StockChart_imageDirectionCombo = "imageDirectionCombo";
        public const string StockChart_imageDirectionLabel = "imageDirectionLabel";
        /// <summary>
        /// This member holds the shown title Chart Signature, unlike its StockChart_ neighbours,
        /// whose values are control names.
        /// </summary>
        public const string StockChart_rabitChart = "Chart Signature";
        public const string StockChart_textAlignmentCombo = "textAlignmentCombo";
        public const string StockChart_textColorPanel = "textColorPanel";
        public const string StockChart_textDirLbl = "textDirLbl";
        public const string StockChart_textLocationLbl = "textLocationLbl";
        public const string StockChart_trnslate_ChangeAvatar = "ChangeAvatar";
        public const string StockChart_userTextLbl = "userTextLbl";
        public const string StockChart_userTextTextBox = "userTextTextBox";
    }
}
