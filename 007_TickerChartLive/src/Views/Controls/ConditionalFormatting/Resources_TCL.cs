/*
 * Collects the English texts of the conditional formatting editor as constants: its caption, field
 * labels, the add-condition action and two messages shown when a condition cannot be added.
 */
namespace TickerChartLive.Views.Controls.ConditionalFormatting
{
    /// <summary>
    /// Texts of the conditional formatting editor.
    /// </summary>
    internal static class Resources_TCL
    {
        internal const string L_S_Caption_Conditional_Formatting = "Conditional Formatting";
        internal const string Conditional_Format_Name_Label = "Conditional Format Name";
        internal const string D_PrintSettings_LBL_Background = "Background";
        internal const string Responce_Cat_ConditionCat_2_Format = "Format";
        internal const string L_S_ConditionalFormatting_AddCondition = "Add Condition";
        internal const string D_Analysis_Lbl_MaxCount = "Max Count";
        /// <summary>
        /// The two refusals of adding a condition: one when the limit is reached, one when the last
        /// condition is still incomplete.
        /// </summary>
        internal const string MsgBox_Title_WorkspaceSearch = "The maximum number of conditions has been reached.";
        internal const string Need_To_Add_A_Condition_Msg = "Complete the last condition before adding another one.";
    }
}
