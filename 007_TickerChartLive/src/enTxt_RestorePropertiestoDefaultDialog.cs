/*
 * Member names copy each text with spaces and punctuation turned into underscores, while the shown
 * text lives only in the attribute. No member sets a value, so they are numbered 0 to 6 in order,
 * and reordering them changes those numbers.
 */
using System.ComponentModel;

namespace TickerChartLive
{
    /// <summary>
    /// The English texts of the dialog, each in its member's description.
    /// </summary>
    public enum enTxt_RestorePropertiestoDefaultDialog
    {
        [Description("Restore Properties to Default")]
        _restore_Properties__to_Default_,
        [Description("Could be a number of windows of this type opened")]
        _Could_be_a_number_of_windows_of_this_type_opened,
        [Description("Apply to:")]
        _Apply_to_,
        [Description("All screens of this type opened")]
        _All_screens_of_this_type_opened,
        [Description("Apply to the current screen only")]
        _Apply_to_the_current_screen_only,
        [Description("Apply")]
        _Apply,
        [Description("Cancel")]
        _Cancel
    }
}
