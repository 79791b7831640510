/*
 * Plain data holder for a workspace name, user, integer validity value, output path and email
 * delivery choice, with settable properties and no validation.
 */
using System;

namespace TickerChartLive.Services.WorkSpace
{
    public class SecuredWorkSpaceInfo
    {
        public String WorkSpaceName { get; set; }
        public String UserName { get; set; }
        public int ValidTill { get; set; }
        public String OutputPath { get; set; }
        public bool SendEmail { get; set; }
        public String EmailAddress { get; set; }
    }
}
