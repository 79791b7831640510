/*
 * Member names are kept exactly as they are, including trailing, leading and repeated underscores
 * such as Amount_SAR_ and _Order_details, because each text is found by the member's name.
 */
namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    /// <summary>
    /// The texts of the order details dialog, by name.
    /// </summary>
    public enum TranslationEnum
    {
        /// <summary>
        /// Members are in ordinal order, with capitals before lower case, so _Order_details comes
        /// last. The numeric values are implicit, so inserting a member shifts every later one.
        /// </summary>
        Amount,
        Amount_SAR_,
        Average_Execution_Price,
        BrokerageFee,
        Commission,
        Commission_Charged___SAR_,
        Commissions__SAR_,
        Date,
        Executed_Quantity,
        Executed_order_summary,
        Expiry_date,
        Insertion_date,
        Main,
        Market,
        Market_Price,
        Minimum_quantity,
        Nomu,
        OK,
        Order_Status,
        Order_Type,
        Order_details,
        Order_price,
        Period,
        Portfolio,
        Price__SAR_,
        Quantity,
        Remaining_Quantity,
        Share,
        Status,
        Status_Reason,
        Total,
        Total_Amount_Executed,
        Total_Amount_Of_Executions___SAR_,
        Trade_details,
        Undisclosed_quantity_Iceberg_,
        VAT_Amount_Charged___SAR_,
        Vat,
        _Order_details
    }
}
