using System.ComponentModel;

namespace TickerChartLive
{
    /// <summary>
    /// The English texts of the dialog, each in its member's description.
    /// </summary>
    public enum enTxt_InvalidWorkspaceDialog
    {
        [Description("Invalid workspace")]
        _Invalid_workspace,
        [Description("Your workspace is load depend on another subscription status please renew it or switch into another workspace")]
        _Your_workspace_is_load_depend_on_another_subscription_status_please_renew_it_or_switch_into_another_workspace,
        [Description("Switch into another workspace")]
        _Switch_into_another_workspace
    }
}
